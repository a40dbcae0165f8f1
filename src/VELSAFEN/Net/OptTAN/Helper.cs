/*
 * Static helpers for hex-digit data: converting between hex text, integers and 4-bit binary,
 * padding strings to even length, computing a one-digit Luhn-style or XOR check value over hex
 * digits, and checking input text against an allowed character set. The check functions read each
 * character through hexToInt, which relies on HexVal, so they throw on any character that is not a
 * hex digit. convertInput first checks every character of its input and then, for "utf8" input
 * only, maps nine special characters to ASCII through utf82zka.
 */
using System;
using System.Text;

namespace VELSAFEN.Net.OptTAN
{
    class Helper
    {
        /// <summary>
        /// Appends fill to an odd-length string. The result is even only when fill is one
        /// character; even lengths, including empty, come back unchanged.
        /// </summary>
        public static string rfill(string input, string fill)
        {
            if (input.Length % 2 != 0)
            {
                input = input + fill;
            }
            return input;
        }

        /// <summary>
        /// Same as rfill but puts fill in front: lfill("ABC", "0") gives "0ABC".
        /// </summary>
        public static string lfill(string input, string fill)
        {
            if (input.Length % 2 != 0)
            {
                input = fill + input ;
            }
            return input;
        }

        public static string intToHex(int input)
        {
            // Gives no leading zeros: 10 gives "A", 255 gives "FF" and 0 gives "0".
            return input.ToString("X").ToUpper();
        }

        public static byte HexVal(char c)
        {
            if (c >= '0' && c <= '9')
            return (byte)(c - '0');
            else if (c >= 'A' && c <= 'F')
                return (byte)(c - 'A' + 10);
            else if (c >= 'a' && c <= 'f')
                return (byte)(c - 'a' + 10);
            else
                throw new Exception("Illegal characer in hexstring");
        }

        /// <summary>
        /// Reads the digits most significant first, shifting four bits per digit: "1F" gives 1,
        /// then 16 + 15 = 31. Empty input gives 0, and more than eight digits no longer fit an int.
        /// </summary>
        public static int hexToInt(string input)
        {
            int total = 0;

            for (int i = 0; i < input.Length; i++)
            {
                total = total << 4;
                total = total + HexVal(input[i]);
            }
            return total;
        }

        public static int decToInt(string input)
        {
            return Convert.ToInt32(input);
        }

        /// <summary>
        /// Decimal digit sum, so 18 gives 1 + 8 = 9; compLuhn uses it on doubled digits.
        /// </summary>
        public static int sumOfDigits(int i)
        {
            if (i < 10) return i;
            return sumOfDigits(i / 10) + i % 10;
        }
        
        public static string toBin(int i)
        {
            // Adding 16 makes values 0 to 15 print as five bits with a leading 1, which Substring
            // drops to leave a zero-padded nibble: 5 becomes 21 = "10101", then "0101".
            string s = Convert.ToString(i + 16, 2);

            return s.Substring(1, 4);
        }
        
        /// <summary>
        /// Doubles every second hex digit, starting with the second, and adds the digit sum of each
        /// product. The other digits add their own value for version 1 and their digit sum
        /// otherwise, which differs only for A to F (B adds 11 or 2). The result is the digit that
        /// brings the sum up to a multiple of ten: "12" sums 1 + 4 = 5 and gives "5".
        /// </summary>
        public static string compLuhn(string input, int version)
        {
            int sum = 0;
            bool even = false;

            for (int i = 0; i < input.Length; i++)
            {
                int n;
                if (even)
                {
                    n = Helper.hexToInt(input.Substring(i, 1)) * 2;
                    sum = sum + Helper.sumOfDigits(n);
                } else
                {
                    n = Helper.hexToInt(input.Substring(i, 1));
                    if (version == 1)
                    {
                        sum = sum + n;
                    }
                    else
                    {
                        sum = sum + Helper.sumOfDigits(n);
                    }
                }
                even = !even;
            }
            sum = sum % 10;
            if (sum != 0) sum = 10 - sum;
            return Helper.intToHex(sum);
        }

        // complementary check by xor
        public static string compXor(string input)
        {
            int sum = 0;

            for (int i = 0 ; i < input.Length ; i ++ )
            {
                // The XOR of all nibbles stays within one hex digit, and empty input gives "0".
                sum = sum ^ Helper.hexToInt(input.Substring(i, 1));
            }
            return Helper.intToHex(sum);
        }

        public static string utf82zka(string input)
        {
            // Maps the same nine characters, in the same order, as the "utf8" extra set in
            // convertInput, each to the ASCII substitute that the other set allows.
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

        private static string removeChar(string s, char c)
        {
            string r = "";

            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != c) r += s[i];
            }
            return r;
        }

        /// <summary>
        /// Writes each character below 0x80 as its hex code and drops the rest: "A1" gives "4131".
        /// Codes below 0x10 give only a single digit.
        /// </summary>
        public static string toHex(string input)
        {
            string r = "";
            for (int i = 0; i < input.Length; i++)
            {
                if (input[i] < 0x80)
                {
                    r = r + intToHex(input[i]);
                }
            }
            return r;
        }

        public static string convertInput(string input, string inputEncoding)
        {
            // Die von der ZKA zugelassenen Zeichen
            string valid = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ*+-,./:@#`";
            // All allowed characters are ASCII, so each UTF-8 byte equals the char code it is
            // compared with below. The last nine slots take the umlauts, euro, pound and sharp s
            // for "utf8", which are mapped below, and their ASCII substitutes otherwise.
            byte[] validBytes = Encoding.UTF8.GetBytes(valid);
            int[] validInts = new int[validBytes.Length + 9];
            for (int i = 0; i < validBytes.Length; i++)
            {
                validInts[i] = validBytes[i];
            }
            string extra = (inputEncoding == "utf8") ? "€ÄÖÜ£äöüß" : "$[\\]^{|}~";
            for (int i = 0; i < 9; i++)
            {
                // Stores each character's code, so the check below compares the input characters
                // with numbers.
                validInts[validBytes.Length + i] = extra[i];
            }

            // Prüfen ob alle Zeichen zugelässig sind
            for (int i = 0; i < input.Length; i++)
            {
                bool charOk = false;

                for (int j = 0; j < validInts.Length; j++)
                {
                    if (input[i] == validInts[j]) charOk = true;
                }
                if (!charOk)
                {
                    // The first character outside the set aborts the whole call, so nothing is
                    // mapped or returned.
                    throw new Exception("'" + input + "' contains illegal characters");
                }
            }

            if (inputEncoding == "utf8")
            {
                return utf82zka(input);
            }

            return input;
        }
    }
}
