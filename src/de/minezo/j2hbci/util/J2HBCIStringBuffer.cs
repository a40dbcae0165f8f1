/*
 * Wraps a StringBuilder. Each append adds its string to the end, and ToString returns everything
 * added so far. nCapacity only presizes the buffer.
 */
using System;
namespace de.minezo.j2hbci.util
{
	
	/// <summary> A growing string, appended piece by piece</summary>
	internal class J2HBCIStringBuffer
	{
		private System.Text.StringBuilder m_aBuffer;
		
		public J2HBCIStringBuffer(int nCapacity)
		{
			m_aBuffer = new System.Text.StringBuilder(nCapacity);
		}
		
		public virtual void append(System.String sValue)
		{
			m_aBuffer.Append(sValue);
		}
		
		public override System.String ToString()
		{
			return m_aBuffer.ToString();
		}
	}
}
