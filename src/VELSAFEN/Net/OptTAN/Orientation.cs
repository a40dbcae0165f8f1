/*
 * Declares an int-backed orientation: Vertical is 0, Horizontal is 1.
 */
namespace VELSAFEN.Net.OptTAN
{
	public enum Orientation: int {Vertical=0, Horizontal=1};
}
