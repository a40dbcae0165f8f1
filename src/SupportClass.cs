using System;

/// <summary>
/// Conversions between the signed bytes that the HHD_UC parsers work on and chars or bytes.
/// </summary>
internal class SupportClass
{
	/// <summary>
	/// One char for each byte, the byte read unsigned, so -1 gives '\u00FF'.
	/// </summary>
	public static char[] ToCharArray(sbyte[] aBytes)
	{
		char[] aChars = new char[aBytes.Length];
		for (int i = 0; i < aBytes.Length; i++)
		{
			aChars[i] = (char) (byte) aBytes[i];
		}
		return aChars;
	}

	public static sbyte[] ToSByteArray(byte[] aBytes)
	{
		sbyte[] aSBytes = new sbyte[aBytes.Length];
		for (int i = 0; i < aBytes.Length; i++)
		{
			aSBytes[i] = (sbyte) aBytes[i];
		}
		return aSBytes;
	}
}
