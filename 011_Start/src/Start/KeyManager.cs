/*
 * Builds and checks an unlock code pair. GetPublicCode produces a code from the device MAC string,
 * a caller-supplied byte and two five-digit numbers. CheckKey takes such a code apart by fixed
 * positions, sums its pieces as decimal numbers and compares a CRC32 of that sum with the numeric
 * key.
 */
using System;
using System.Windows.Forms;

namespace Start
{
    public class KeyManager
    {
        #region STATIC METHODS

        internal static String GetPublicCode(byte code)
        {
            Random rand = new System.Random();
            // The cast keeps only the low 16 bits, and adding 10000 to anything below that value
            // leaves 10000..65535, so the number always has five digits, as does en3 below;
            // CheckKey relies on that fixed width.
            ushort en2 = (ushort)rand.Next(0, Int32.MaxValue);
            if (en2 < 10000) { en2 += 10000; }

            DateTime now = DateTime.Now;
            ushort en3 = (ushort)now.Ticks;
            if (en3 < 10000) { en3 += 10000; }

            // With a 12-character MAC string the layout is 12 hex characters, two hex characters
            // of code, then en3 and en2 at five digits each, 24 characters in all, matching the
            // offsets CheckKey reads.
            String publicCode = NetworkInfo.GetMACString().Replace("-", "") + code.ToString("X2") + en3.ToString() + en2.ToString();
            return publicCode;
        }

        internal static bool CheckKey(String code, String key)
        {
            if (String.IsNullOrEmpty(key)) { return false; }

            Byte b0 = str2byte(code.Substring(0, 2));
            String mac0 = b0.ToString("D");
            Byte b1 = str2byte(code.Substring(2, 2));
            String mac1 = b1.ToString("D");
            Byte b2 = str2byte(code.Substring(4, 2));
            String mac2 = b2.ToString("D");
            // Each byte is written in decimal and the strings are joined, e.g. bytes 0x00, 0x1A
            // and 0x2B give 0, 26 and 43, which parses as 2643.
            String codeB = mac0 + mac1 + mac2;

            Byte b3 = str2byte(code.Substring(6, 2));
            String mac3 = b3.ToString("D");
            Byte b4 = str2byte(code.Substring(8, 2));
            String mac4 = b4.ToString("D");
            Byte b5 = str2byte(code.Substring(10, 2));
            String mac5 = b5.ToString("D");
            String codeD = mac3 + mac4 + mac5;

            Byte bC = str2byte(code.Substring(12, 2));
            String codeC = bC.ToString("D");
            Int32 en1 = Convert.ToInt32(code.Substring(14, 5));
            Int32 en2 = Convert.ToInt32(code.Substring(19, 5));

            Int32 publicKey = Cryptography.GetCRC32(Convert.ToInt32(codeB) + Convert.ToInt32(codeD) + Convert.ToInt32(codeC) + en1 + en2);

            // key must parse as an Int32, or Convert.ToInt32 throws FormatException; a code
            // shorter than 24 characters makes Substring throw.
            if (publicKey == Convert.ToInt32(key)) { return true; }

            return false;
        }

        private static Byte str2byte(String val)
        {
            // Reads the two characters as hexadecimal; any non-hex character throws
            // FormatException.
            return Byte.Parse(val, System.Globalization.NumberStyles.HexNumber);
        }
        #endregion
    }
}
