using System;
namespace de.minezo.j2hbci.util
{
	
	/// <summary> Parameterdaten fuer 2.5.1-alt</summary>
	internal class J2HBCIOpticalTanParameterData
	{
		/// <summary>
		/// Versions 3 and below use the old layout; anything higher, including version 4 set by
		/// parseHHDUC_14, uses the new one.
		/// </summary>
		virtual public string OptTanCode
		{
			get
			{
				if (m_nVersion <= 3)
				{
					return Code3; // alt
				}
				else
				{
					return Code4; // neu
				}
			}
			
		}
		virtual public int Version
		{
			get
			{
				return m_nVersion;
			}
			
			set
			{
				this.m_nVersion = value;
			}
			
		}
		virtual public System.String StartCode
		{
			get
			{
				return m_sStartCode;
			}
			
			set
			{
				m_sStartCode = convertInput(value, J2HBCIOpticalTanParameterData.INPUT_ENCODING_UTF8);
			}
			
		}
		virtual public System.String BDE1
		{
			get
			{
				return m_sBDE1;
			}
			
			set
			{
				m_sBDE1 = convertInput(value, J2HBCIOpticalTanParameterData.INPUT_ENCODING_UTF8);
			}
			
		}
		virtual public System.String BDE2
		{
			get
			{
				return m_sBDE2;
			}
			
			set
			{
				m_sBDE2 = convertInput(value, J2HBCIOpticalTanParameterData.INPUT_ENCODING_UTF8);
			}
			
		}
		virtual public System.String BDE3
		{
			get
			{
				return m_sBDE3;
			}
			
			set
			{
				m_sBDE3 = convertInput(value, J2HBCIOpticalTanParameterData.INPUT_ENCODING_UTF8);
			}
			
		}
		/// <summary> Create the Code according CI-Specs Version 4.0</summary>
		virtual public System.String Code4
		{
			get
			{
				// "01" is handed to toData as the control byte, so the start code gets bit 0x80
				// set in its length byte and "01" goes between that byte and the data.
				System.String cb = "01";
				
				System.String startcode = "";
				System.String c0 = "";
				System.String c1 = "";
				System.String c2 = "";
				
				int loctet0 = 12;
				int loctet1 = 12;
				int loctet2 = 12;
				
				// Each field longer than 12 characters gets the 36-character limit that the parser
				// allows.
				if (m_sBDE1.Length > 12)
				{
					loctet0 = 36;
				}
				if (m_sBDE2.Length > 12)
				{
					loctet1 = 36;
				}
				if (m_sBDE3.Length > 12)
				{
					loctet2 = 36;
				}
				
				startcode = toData(m_sStartCode, 12, cb);
				c0 = toData(m_sBDE1, loctet0);
				c1 = toData(m_sBDE2, loctet1);
				c2 = toData(m_sBDE3, loctet2);
				// Empty fields still encode to a bare length byte "40" (ASCII flag, length 0).
				// Trailing empty fields are dropped, but an empty field is kept when a later field
				// has data, so field positions stay fixed.
				if (m_sBDE3.Length == 0)
					c2 = "";
				if ((m_sBDE3.Length == 0) && (m_sBDE2.Length == 0))
					c1 = "";
				if ((m_sBDE3.Length == 0) && (m_sBDE2.Length == 0) && (m_sBDE1.Length == 0))
					c0 = "";
				
				System.String core = startcode + c0 + c1 + c2;
				
				// This is the total length in bytes of the core plus one. For example, a core of
				// 20 hex chars (10 bytes) gives "0B".
				System.String lde = intToHex((core.Length / 2) + 1, true);
				
				// The Luhn digit covers only the payload of each field, after its two-char length
				// byte. For the start code, the "01" control byte still stays inside the Luhn
				// input.
				System.String lcs = startcode.Substring(2, startcode.Length - 2);
				if (c0.Length > 2)
					lcs += c0.Substring(2, c0.Length - 2);
				if (c1.Length > 2)
					lcs += c1.Substring(2, c1.Length - 2);
				if (c2.Length > 2)
					lcs += c2.Substring(2, c2.Length - 2);
				
				System.String luhn = compLuhn(lcs);
				
				// The XOR covers the leading length and the core but not the Luhn digit, so the
				// Luhn digit must be computed and appended separately.
				System.String xorValue = compXor(lde + core);
				
				return lde + core + luhn + xorValue;
			}
			
		}
		/// <summary> OptTAN Code nach CI-Specs Version 3.0</summary>
		private System.String Code3
		{
			get
			{
				System.String startcode = "";
				System.String c0 = "";
				System.String c1 = "";
				System.String lde = "";
				
				startcode = toData3(m_sStartCode, 8);
				
				c0 = toData3(m_sBDE1, 12);
				c1 = toData3(m_sBDE2, 12);
				
				System.String core = startcode + c0 + c1;
				
				// Revision 1 leaves the extra byte out of the total length. Other old versions add
				// one, matching Code4.
				if (m_nVersion == J2HBCIOpticalTanParameterData.REVISION1)
				{
					lde = intToHex(core.Length / 2);
				}
				else
				{
					lde = intToHex((core.Length / 2) + 1);
				}
				// intToHex without padding can return one character; the total length must be two
				// hex chars.
				if (lde.Length == 1)
					lde = "0" + lde;
				
				System.String xorValue = compXor(lde + core);
				
				System.String lcs = startcode.Substring(2, startcode.Length - 2);
				if (c0.Length > 2)
					lcs += c0.Substring(2, c0.Length - 2);
				if (c1.Length > 2)
					lcs += c1.Substring(2, c1.Length - 2);
				
				// The version is passed on because revision 1 adds the even-position digits
				// directly instead of taking their digit sum.
				System.String luhn = compLuhn(lcs, m_nVersion);
				
				return lde + core + luhn + xorValue;
			}
			
		}
		/// <summary> Specifies the version</summary>
		private int m_nVersion;
		/// <summary> S Startcode</summary>
		private System.String m_sStartCode = "";
		/// <summary> E BDE1</summary>
		private System.String m_sBDE1 = "";
		/// <summary> E BDE2</summary>
		private System.String m_sBDE2 = "";
		/// <summary> E BDE3</summary>
		private System.String m_sBDE3 = "";
		
		/// <summary> Version 1.0</summary>
		private const int REVISION1 = 1;
		/// <summary> Version 2.0</summary>
		private const int REVISION2 = 2;
		/// <summary> Version 4.0 oder neu</summary>
		private const int REVISION4 = 4;
		
		/// <summary> valid characters for payment text -> CI-Specs 4.0<br/>
		/// "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ*+-,./:@#`" </summary>
		private static readonly System.String INPUT_ENCODING_UTF8 = "utf8";
		
		/// <summary> Helper Funktion,falls der HHD-UC in Hexadezimaldarstellung vorhanden ist </summary>
		/// <param name="sHexHHDUC">Hex-String Darstellung des HHDUC</param>
		/// <param name="nSegmentVersion">Version des Segmentes "HandlungsbedarfRueckgabe"</param>
		public virtual void  initFromHexHHDUC(System.String sHexHHDUC, int nSegmentVersion)
		{
			J2HBCIByteArrayRef bar = new J2HBCIByteArrayRef(sHexHHDUC, true);
			sbyte[] aBytes = bar.ByteArray;
			initFromHHDUC(aBytes, nSegmentVersion);
		}
		
		/// <summary> Helper Funktion,falls der HHD-UC bereits zu einem byte[] geparsed wurde</summary>
		/// <param name="aBytes">passend geparster HHD-UC</param>
		/// <param name="nSegmentVersion">Version des Segmentes "HandlungsbedarfRueckgabe"</param>
		public virtual void initFromHHDUC(sbyte[] aBytes, int nSegmentVersion)
		{
			// Segment versions up to 4 carry the old layout; higher versions carry the 3-digit
			// length prefix format.
			if (nSegmentVersion <= J2HBCIOpticalTanParameterData.REVISION4)
			{
				parseHHDUC(aBytes);
			}
			else
			{
				parseHHDUC_14(aBytes);
			}
		}
		
		/// <summary> Parse a HHD_UC according CI-Specs Version 5.0</summary>
		/// <param name="aBytes">to be parsed</param>
		private void  parseHHDUC_14(sbyte[] aBytes)
		{
			// initialize
			m_sStartCode = "";
			m_sBDE1 = "";
			m_sBDE2 = "";
			m_sBDE3 = "";
			m_nVersion = J2HBCIOpticalTanParameterData.REVISION4;
			
			
			int ChlgLen = 0;
			System.String strTmp;
			
			int len = aBytes.Length;
			
			// Länge des Datenobjektes
			int ind = 0;
			if (len >= 3)
			{
				// The 3 leading digits are parsed as decimal. Int32.Parse throws on non-digits,
				// and a short array leaves ChlgLen at 0.
				strTmp = new System.String(SupportClass.ToCharArray(aBytes), ind, 3);
				ChlgLen = System.Int32.Parse(strTmp);
				ind += 3;
			}
			
			// StartCode (chiptan)
			int StartCodeLen = 0;
			if (ind <= ChlgLen && len - ind >= 2)
			{
				strTmp = new System.String(SupportClass.ToCharArray(aBytes), ind, 2);
				StartCodeLen = System.Convert.ToInt32(strTmp, 16);
				ind += 2;
				// Bit 0x80 means a control byte follows; its two chars are read and skipped. Only
				// the low 7 bits give the start code length.
				if ((StartCodeLen & 0x80) != 0)
				{
					StartCodeLen &= 0x7f;
					// This is read without a bounds check, so a truncated array throws here.
					strTmp = new System.String(SupportClass.ToCharArray(aBytes), ind, 2);
					ind += 2;
				}
			}
			// A start code longer than 12 characters, or missing, leaves all fields empty. The BDE
			// fields are parsed only after a valid start code.
			if (ind <= ChlgLen && StartCodeLen > 0 && StartCodeLen <= 12 && len - ind >= StartCodeLen)
			{
				m_sStartCode = new System.String(SupportClass.ToCharArray(aBytes), ind, StartCodeLen);
				ind += StartCodeLen;
				
				int BDE1_Len;
				//  BDE1
				if (len - ind >= 2)
				{
					strTmp = new System.String(SupportClass.ToCharArray(aBytes), ind, 2);
					// Field lengths are two decimal digits, up to 36. A field whose length is too
					// large leaves the field empty, but the index still moves past the prefix.
					BDE1_Len = System.Int32.Parse(strTmp);
					ind += 2;
					if (BDE1_Len > 0 && BDE1_Len <= 36 && len - ind >= BDE1_Len)
					{
						m_sBDE1 = new System.String(SupportClass.ToCharArray(aBytes), ind, BDE1_Len);
						ind += BDE1_Len;
					}
				}
				
				int BDE2_Len;
				//  BDE2
				if (len - ind >= 2)
				{
					strTmp = new System.String(SupportClass.ToCharArray(aBytes), ind, 2);
					BDE2_Len = System.Int32.Parse(strTmp);
					ind += 2;
					if (BDE2_Len > 0 && BDE2_Len <= 36 && len - ind >= BDE2_Len)
					{
						m_sBDE2 = new System.String(SupportClass.ToCharArray(aBytes), ind, BDE2_Len);
						ind += BDE2_Len;
					}
				}
				
				int BDE3_Len;
				//  BDE3
				if (len - ind >= 2)
				{
					strTmp = new System.String(SupportClass.ToCharArray(aBytes), ind, 2);
					BDE3_Len = System.Int32.Parse(strTmp);
					ind += 2;
					if (BDE3_Len > 0 && BDE3_Len <= 36 && len - ind >= BDE3_Len)
					{
						m_sBDE3 = new System.String(SupportClass.ToCharArray(aBytes), ind, BDE3_Len);
					}
				}
			}
		}
		
		/// <summary> Parse a HHD_UC according CI-Specs Version 3.0 (old)</summary>
		/// <param name="aBytes">to be parsed</param>
		private void  parseHHDUC(sbyte[] aBytes)
		{
			
			// initialize
			m_sStartCode = "";
			m_sBDE1 = "";
			m_sBDE2 = "";
			// The old format has no BDE3; Code3 never touches it.
			m_sBDE3 = "";
			m_nVersion = 3;
			
			System.String strTmp;
			
			int ind = 0;
			
			// Id
			int len = aBytes.Length;
			// The first two chars are an ID and are skipped, not stored.
			if (len >= 2)
			{
				ind += 2;
			}
			
			// StartCode (chiptan)
			int StartCodeLen = 0;
			if (len - ind >= 2)
			{
				strTmp = new System.String(SupportClass.ToCharArray(aBytes), ind, 2);
				StartCodeLen = System.Int32.Parse(strTmp);
				ind += 2;
			}
			// The old format caps the start code at 8 characters and each field at 12; anything
			// longer is ignored.
			if (StartCodeLen > 0 && StartCodeLen <= 8 && len - ind >= StartCodeLen)
			{
				m_sStartCode = new System.String(SupportClass.ToCharArray(aBytes), ind, StartCodeLen);
				ind += StartCodeLen;
				
				int BDE1_Len;
				//  BDE1
				if (len - ind >= 2)
				{
					strTmp = new System.String(SupportClass.ToCharArray(aBytes), ind, 2);
					BDE1_Len = System.Int32.Parse(strTmp);
					ind += 2;
					if (BDE1_Len > 0 && BDE1_Len <= 12 && len - ind >= BDE1_Len)
					{
						m_sBDE1 = new System.String(SupportClass.ToCharArray(aBytes), ind, BDE1_Len);
						ind += BDE1_Len;
					}
				}
				
				int BDE2_Len;
				//  BDE2
				if (len - ind >= 2)
				{
					strTmp = new System.String(SupportClass.ToCharArray(aBytes), ind, 2);
					BDE2_Len = System.Int32.Parse(strTmp);
					ind += 2;
					if (BDE2_Len > 0 && BDE2_Len <= 12 && len - ind >= BDE2_Len)
					{
						m_sBDE2 = new System.String(SupportClass.ToCharArray(aBytes), ind, BDE2_Len);
					}
				}
			}
		}
		/// <summary> Helper for Debug</summary>
		/// <param name="nSegmentVersion">to build</param>
		/// <returns> HHD_UC in Hex Representation or <code>null</code>
		/// </returns>
		public virtual System.String getHexHHDUC(int nSegmentVersion)
		{
			// Only segment versions up to 4 can be rebuilt; the result ignores BDE3.
			if (nSegmentVersion > J2HBCIOpticalTanParameterData.REVISION4)
			{
				return null;
			}
			int dataObjLen = 0;
			int scLength = m_sStartCode.Length;
			int bde1Length = m_sBDE1.Length;
			int bde2Length = m_sBDE2.Length;
			
			if (scLength > 0)
			{
				dataObjLen += scLength;
				dataObjLen += 2;
			}
			if (bde1Length > 0)
			{
				dataObjLen += bde1Length;
				dataObjLen += 2;
			}
			if (bde2Length > 0)
			{
				dataObjLen += bde2Length;
				dataObjLen += 2;
			}
			
			// Lengths are written as decimal digits and then hex-encoded per character. For
			// example, 5 becomes "05" and then "3035".
			System.String hhd_uc = getHexFromInt(dataObjLen);
			hhd_uc += getHexFromInt(scLength);
			hhd_uc += getHexFromString(m_sStartCode);
			if (bde1Length > 0)
			{
				hhd_uc += getHexFromInt(bde1Length);
				hhd_uc += getHexFromString(m_sBDE1);
			}
			if (bde2Length > 0)
			{
				hhd_uc += getHexFromInt(bde2Length);
				hhd_uc += getHexFromString(m_sBDE2);
			}
			
			return hhd_uc;
		}
		
		
		/// <summary> Helper for Debug</summary>
		/// <param name="n">number</param>
		/// <returns> String represenation of this number, two chars at least
		/// </returns>
		private System.String getHexFromInt(int n)
		{
			System.String decStr = System.Convert.ToString(n);
			while (decStr.Length < 2)
				decStr = "0" + decStr;
			return getHexFromString(decStr);
		}
		
		/// <summary> Helper for Debug</summary>
		/// <param name="sInput">to build
		/// </param>
		/// <returns> only numbers within
		/// </returns>
		private System.String getHexFromString(System.String sInput)
		{
			System.Char[] c = sInput.ToCharArray();
			J2HBCIStringBuffer asHex = new J2HBCIStringBuffer(80);
			
			for (int i = 0; i < c.Length; i++)
			{
				System.String sTemp = System.Convert.ToString((int) (c[i]), 16);
				if (sTemp.Length == 1)
					asHex.append("0");
				
				asHex.append(sTemp);
			}
			
			return asHex.ToString();
		}
		
		/// <summary> Converts an input String to its coded data representation
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Conert return
		/// </returns>
		private System.String toData(System.String input, int max_length)
		{
			return toData(input, max_length, "");
		}
		
		/// <summary> Converts an input String to its coded data representation
		/// 
		/// Version 4.0
		/// chipTAN(Optisch) gilt für US (startcode = US-order, bde 1..3 = data)
		/// caddy(Kartendruckeranstoß) gilt für CT (startcode = CT-order, bde = data)
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <param name="cb">is an option, data and option ^= us order (startcode)
		/// </param>
		/// <returns> 
		/// </returns>
		public virtual System.String toData(System.String input, int max_length, System.String cb)
		{
			// An input that is too long yields "" instead of an exception. Callers see this as a
			// dropped field.
			if (input.Length > max_length)
			{
				return "";
			}
			
			if (!bcdOk(input))
			{
				return toAscii(input, cb);
			}
			else
			{
				return toBcd(input, cb);
			}
		}
		
		/// <summary> to bcd
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private System.String toBcd(System.String input, System.String cb)
		{
			System.String padding = "F";
			// bcd (binary-coded-decimal)
			System.String tmp = rfill(input, padding);
			// Odd-length digit strings get a trailing F, so the length byte counts bytes. For
			// example, "12345" becomes "12345F", which gives length 3, "03".
			return compLde(tmp, false, cb) + compCb(cb) + tmp;
		}
		
		/// <summary> to ascii
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private System.String toAscii(System.String input, System.String cb)
		{
			return compLde(input, true, cb) + compCb(cb) + toHex(input);
		}
		
		/// <summary> compCb
		/// 
		/// </summary>
		/// <param name="cb">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		
		private System.String compCb(System.String cb)
		{
			return cb;
		}
		
		/// <summary> compLde
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private System.String compLde(System.String input, bool asc, System.String cb)
		{
			int len = 0;
			// 0x40 marks ASCII data and 0x80 marks a following control byte. The low bits hold the
			// length, so lengths must stay below 0x40.
			len += (asc)?0x40:0;
			len += (cb.Length != 0)?0x80:0;
			if (asc)
				len += input.Length;
			else
				len += input.Length / 2;
			return intToHex(len, true);
		}
		
		/// <summary> Converts an input String to its coded data representation (CI-Specs 3.0)
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Conert return
		/// </returns>
		private System.String toData3(System.String input, int max_length)
		{
			if (input.Length > max_length)
			{
				return "";
			}
			
			if (input.Length == 0)
				return "";
			
			if (bcdOk(input))
				return toBcd3(input);
			else
				return toAscii3(input);
		}
		
		/// <summary> to ascii
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private System.String toAscii3(System.String input)
		{
			System.String pad = "1";
			System.String len;
			System.String data;
			
			data = toHex(input);
			// The length is unpadded. For lengths under 16 it is one hex char, so "1" plus that
			// char forms one byte.
			len = intToHex(input.Length);
			return pad + len + data;
		}
		
		/// <summary> to bcd
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private System.String toBcd3(System.String input)
		{
			System.String pad = "0";
			System.String len;
			System.String data = null;
			// bcd (binary-coded-decimal)
			switch (m_nVersion)
			{
				
				case J2HBCIOpticalTanParameterData.REVISION1:
				case J2HBCIOpticalTanParameterData.REVISION2:
					// Revisions 1 and 2 pad F on the left; later versions pad on the right.
					data = lfill(input, "F");
					break;
				
				default:
					data = rfill(input, "F");
					break;
				
			}
			len = intToHex(data.Length / 2);
			return pad + len + data;
		}
		
		/// <summary> rfill
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private static System.String rfill(System.String input, System.String fill)
		{
			if ((input.Length % 2) != 0)
			{
				input = input + fill;
			}
			return input;
		}
		
		/// <summary> lfill
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private static System.String lfill(System.String input, System.String fill)
		{
			if ((input.Length % 2) != 0)
			{
				input = fill + input;
			}
			return input;
		}
		
		/// <summary> Convert int to hex
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private static System.String intToHex(int input)
		{
			return intToHex(input, false);
		}
		
		
		/// <summary> Convert int to hex
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private static System.String intToHex(int input, bool padding)
		{
			System.String res = System.Convert.ToString(input, 16).ToUpper();
			if (padding && res.Length == 1)
				res = "0" + res;
			return res;
		}
		
		/// <summary> Convert hex to int
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private static int hexToInt(System.String input)
		{
			return System.Convert.ToInt32(input, 16);
		}
		
		/// <summary> Sum of the decimal digits
		/// 
		/// </summary>
		/// <param name="i">Input int
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private static int sumOfDigits(int i)
		{
			if (i < 10)
			{
				return (i);
			}
			else
			{
				// For example, 2 × 7 = 14 gives 1 + 4 = 5, which is the usual Luhn doubling step.
				return (sumOfDigits(i / 10) + (i % 10));
			}
		}
		
		/// <summary> computes luhn value
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private static System.String compLuhn(System.String input, int version)
		{
			int sum = 0;
			for (int i = 0; i < input.Length; i++)
			{
				// Odd positions are doubled. Each character is read as a hex digit, so a non-hex
				// character throws.
				if ((i % 2) != 0)
				{
					sum += sumOfDigits(2 * hexToInt(input.Substring(i, 1)));
				}
				else if (version == J2HBCIOpticalTanParameterData.REVISION1)
				{
					sum += hexToInt(input.Substring(i, 1));
				}
				else
				{
					sum += sumOfDigits(hexToInt(input.Substring(i, 1)));
				}
			}
			sum %= 10;
			if (sum != 0)
			{
				// The result is the amount that brings the sum up to a multiple of 10. For
				// example, a sum of 37 gives 3.
				sum = 10 - sum;
			}
			return intToHex(sum);
		}
		
		/// <summary> computes luhn value
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private static System.String compLuhn(System.String input)
		{
			return compLuhn(input, J2HBCIOpticalTanParameterData.REVISION2);
		}
		
		/// <summary> computes xor
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private static System.String compXor(System.String input)
		{
			int lrc = 0;
			for (int i = 0, n = input.Length; i < n; i++)
			{
				// Each hex nibble is XORed, so the result is one hex digit, from 0 to F.
				lrc = lrc ^ System.Convert.ToInt32(input.Substring(i, 1), 16);
			}
			return intToHex(lrc);
		}
		
		/// <summary> is bcd?
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> true if bcd-able
		/// </returns>
		private static bool bcdOk(System.String input)
		{
			for (int i = 0; i < input.Length; i++)
			{
				if (!System.Char.IsDigit(input[i]))
					return false;
			}
			return true;
		}
		
		/// <summary> utf8 2 filtered IA 5 (ZKA standard)
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private static System.String utf82zka(System.String input)
		{
			input = input.Replace('€', '$');
			input = input.Replace('Ä', '[');
			input = input.Replace('Ö', '\\');
			input = input.Replace('Ü', ']');
			input = input.Replace('£', '^');
			input = input.Replace('ä', '{');
			input = input.Replace('ö', '|');
			input = input.Replace('ü', '}');
			input = input.Replace('ß', '~');
			return input;
		}
		
		/// <summary> asc2hex helper
		/// 
		/// </summary>
		/// <param name="input">Input string
		/// </param>
		/// <returns> Converted return
		/// </returns>
		private static System.String toHex(System.String input)
		{
			// 00-7f count
			System.String output = "";
			for (int i = 0; i < input.Length; i++)
			{
				// Characters at 0x80 or above are dropped, so the byte count can be smaller than
				// input.Length, which compLde uses. convertInput maps umlauts to ASCII first.
				if (input[i] < 0x80)
				{
					// Every character below 0x80 that is not a control character has two hex
					// digits, so this adds one byte per character.
					output += intToHex(input[i]);
				}
			}
			return output;
		}
		private static System.String convertInput(System.String input, System.String inputEncoding)
		{
			try
			{
				System.String allowed = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ*+-,./:@#`";
				// The allowed characters are all ASCII, so their UTF-8 bytes equal their character
				// codes.
				sbyte[] allowedISO88591 = SupportClass.ToSByteArray(System.Text.Encoding.GetEncoding("UTF-8").GetBytes(allowed));
				int[] convertFromISO8591 = new int[]{'$', '[', '\\', ']', '^', '{', '|', '}', '~'};
				int[] convertFromUTF8 = new int[]{'€', 'Ä', 'Ö', 'Ü', '£', 'ä', 'ö', 'ü', 'ß'};
				int[] allowedAry = new int[allowedISO88591.Length + 9];
				for (int i = 0; i < allowedISO88591.Length; i++)
				{
					allowedAry[i] = allowedISO88591[i];
				}
				// Only the "utf8" mode accepts umlauts, euro and pound. It converts them to the
				// substitute ASCII characters afterwards, and the plain substitutes themselves are
				// rejected.
				if (inputEncoding.Equals(J2HBCIOpticalTanParameterData.INPUT_ENCODING_UTF8))
				{
					Array.Copy(convertFromUTF8, 0, allowedAry, allowedISO88591.Length, 9);
				}
				else
				{
					Array.Copy(convertFromISO8591, 0, allowedAry, allowedISO88591.Length, 9);
				}
				for (int i = 0; i < input.Length; i++)
				{
					bool found = false;
					for (int j = 0; j < allowedAry.Length; j++)
					{
						if (input[i] == allowedAry[j])
							found = true;
					}
					if (!found)
					{
						// Any character outside the list fails the whole value, and the setter
						// leaves the old value in place.
						throw new System.SystemException("'" + input + "' contains illegal characters");
					}
				}
			}
			catch (System.IO.IOException e)
			{
				throw new System.SystemException("java.io.UnsupportedEncodingException: " + e.Message);
			}
			if (inputEncoding.Equals(J2HBCIOpticalTanParameterData.INPUT_ENCODING_UTF8))
				return utf82zka(input);
			else
				return input;
		}
	}
}
