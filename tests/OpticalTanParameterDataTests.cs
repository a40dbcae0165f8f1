/*
 * Checks the flicker code built by J2HBCIOpticalTanParameterData against codes worked out by hand,
 * both from a hex challenge and from fields set one by one. Segment version 6 leads to the version
 * 4 code, and 4 leads to version 3. The tests also cover the rebuilt hex challenge, character
 * mapping, long fields and rejected input.
 */
using System;
using de.minezo.j2hbci.util;
using VELSAFEN.Net.OptTAN;
using Xunit;

namespace OptTan.Tests
{
    // Expected codes worked out by hand: length byte, start code (BCD, "84" = control byte flag +
    // 4 bytes, then the control byte "01"), BDE1 as BCD, BDE2 as ASCII, then the Luhn digit over
    // the payloads and the XOR digit over the length byte and the core.
    public class OpticalTanParameterDataTests
    {
        const string NewHHDUC = "30333238383031313233343536373831303132333435363738393030363130302C3030";
        const string OldHHDUC = "30303038313233343536373831303132333435363738393030363130302C3030";
        const string Code4 = "14" + "840112345678" + "051234567890" + "463130302C3030" + "8" + "A";
        /// <summary>
        /// Version 3 has no control byte, so the start code is just 04 and 4 bytes. BDE2 carries 1
        /// before its length, where version 4 has 4.
        /// </summary>
        const string Code3 = "13" + "0412345678" + "051234567890" + "163130302C3030" + "0" + "1";

        /// <summary>
        /// The fields are the same for both versions. Only Version picks the encoding, as Code3 and
        /// Code4 show below.
        /// </summary>
        static J2HBCIOpticalTanParameterData Fields(int nVersion)
        {
            J2HBCIOpticalTanParameterData aData = new J2HBCIOpticalTanParameterData();
            aData.StartCode = "12345678";
            aData.BDE1 = "1234567890";
            aData.BDE2 = "100,00";
            aData.Version = nVersion;
            return aData;
        }

        [Fact]
        public void NewChallengeGivesCode4()
        {
            J2HBCIOpticalTanParameterData aData = new J2HBCIOpticalTanParameterData();
            aData.initFromHexHHDUC(NewHHDUC, 6);
            Assert.Equal(Code4, aData.OptTanCode);
        }

        [Fact]
        public void OldChallengeGivesCode3()
        {
            J2HBCIOpticalTanParameterData aData = new J2HBCIOpticalTanParameterData();
            aData.initFromHexHHDUC(OldHHDUC, 4);
            Assert.Equal(Code3, aData.OptTanCode);
        }

        [Fact]
        public void FieldsSetDirectlyEncodeByVersion()
        {
            Assert.Equal(Code3, Fields(3).OptTanCode);
            Assert.Equal(Code4, Fields(4).OptTanCode);

            J2HBCIOpticalTanParameterData aData = Fields(4);
            aData.BDE3 = "€ÄÖÜ£äöüß";
            // Nine characters outside ASCII are stored as nine mapped ASCII characters, so the
            // getter returns the mapped text.
            Assert.Equal("$[\\]^{|}~", aData.BDE3);
        }

        [Fact]
        public void CharactersOutsideTheZkaSetThrow()
        {
            J2HBCIOpticalTanParameterData aData = Fields(4);
            Assert.Throws<SystemException>(() => aData.BDE1 = "12!");
            Assert.Throws<SystemException>(() => aData.StartCode = "$");
            // A rejected value leaves the previous one in place.
            Assert.Equal("1234567890", aData.BDE1);
        }

        [Fact]
        public void HexHHDUCIsRebuiltAndReadBack()
        {
            string sHex = Fields(3).getHexHHDUC(4);
            // The expected string is split into length and field pieces. Its lowercase hex is read
            // back below, just as the uppercase challenges are.
            Assert.Equal("3330" + "3038" + "3132333435363738" + "3130" + "31323334353637383930" + "3036" + "3130302c3030", sHex);
            // Version 5 has no hex form here and gives null.
            Assert.Null(Fields(3).getHexHHDUC(5));

            J2HBCIOpticalTanParameterData aData = new J2HBCIOpticalTanParameterData();
            aData.initFromHexHHDUC(sHex, 4);
            Assert.Equal(Code3, aData.OptTanCode);
        }

        [Fact]
        public void EveryLongFieldIsKept()
        {
            J2HBCIOpticalTanParameterData aData = Fields(4);
            aData.BDE1 = "12345678901234";
            aData.BDE2 = "1234567890123";
            aData.BDE3 = "1";
            string sCode = aData.OptTanCode;
            // Substring drops the length byte in front and the two check digits at the end. BDE1's
            // 14 digits give 7 bytes, hence 07. BDE2's 13 digits also take 7 bytes, with the last
            // half padded with F. BDE3's single digit becomes 1F.
            Assert.Equal("840112345678" + "0712345678901234" + "071234567890123F" + "011F", sCode.Substring(2, sCode.Length - 4));
        }

        [Fact]
        public void HelperTakesTheMappedCharactersButNoNul()
        {
            // ü and ß map to } and ~, and € maps to $; the other characters stay as they are.
            Assert.Equal("Gr}~e$", Helper.convertInput("Grüße€", "utf8"));
            // Assert.Throws wants exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => Helper.convertInput("A\0B", "utf8"));
        }

        [Fact]
        public void ChallengeThatIsNotHexThrows()
        {
            J2HBCIOpticalTanParameterData aData = new J2HBCIOpticalTanParameterData();
            // ZZ is not hex, and 303 has an odd length, so it fails on the last digit. Both errors
            // come back wrapped in RuntimeException.
            Assert.Throws<RuntimeException>(() => aData.initFromHexHHDUC("30ZZ", 6));
            Assert.Throws<RuntimeException>(() => aData.initFromHexHHDUC("303", 6));
        }
    }
}
