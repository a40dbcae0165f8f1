using System;
namespace de.minezo.j2hbci.util
{
	
	/// <summary> Holds the bytes of a string of hex digits</summary>
	internal class J2HBCIByteArrayRef
	{
		virtual public sbyte[] ByteArray
		{
			get
			{
				return m_aBytes;
			}
			
		}
		private sbyte[] m_aBytes;
		
		/// <param name="sInput">the bytes</param>
		/// <param name="bHex"><code>true</code>: two hex digits to a byte</param>
		public J2HBCIByteArrayRef(System.String sInput, bool bHex)
		{
			try
			{
				m_aBytes = new sbyte[(sInput.Length + 1) / 2];
				for (int i = 0; i < m_aBytes.Length; i++)
				{
					// An odd length leaves the last digit alone, and Substring throws on it.
					m_aBytes[i] = (sbyte) System.Byte.Parse(sInput.Substring(2 * i, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				}
			}
			catch (System.Exception e)
			{
				throw new RuntimeException(e);
			}
		}
	}
}
