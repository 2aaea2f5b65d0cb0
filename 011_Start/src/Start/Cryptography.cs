using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Start
{
    /// <summary>
    /// TripleDES text and file encryption with a fixed key and IV, plus MD5 hex hashing.
    /// </summary>
    class Cryptography
    {
        private static string pKeySTR = "50777";
        private static string pIVSTR = "31471790";
     
        /// <summary>
        /// Eight characters give the eight bytes TripleDES needs for its IV; setting an IV of
        /// another length throws.
        /// </summary>
        private static byte[] IVArray = ASCIIEncoding.UTF8.GetBytes(pIVSTR);
        private static byte[] pKeyArray = ASCIIEncoding.UTF8.GetBytes(pKeySTR);


        /// <summary>
        /// Shared static instances: GetCryptoServiceProvider reconfigures tdes on every call, so
        /// calls must not overlap.
        /// </summary>
        private static MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
        private static TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();

        static string getMd5Hash(string input)
        {
            // Create a new instance of the MD5 object.
            MD5 md5Hasher = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hasher.ComputeHash(Encoding.Default.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" gives two lowercase digits per byte, so a 16-byte MD5 becomes 32
                // characters.
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        public static bool VerifyMd5Hash(string input, string hash)
        {
            // Hash the input.
            string hashOfInput = getMd5Hash(input);

            // Create a StringComparer an compare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            // The comparison ignores case, so an uppercase hex hash also matches.
            if (0 == comparer.Compare(hashOfInput, hash))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static int GetCRC32(int val)
        {
            int CRC32 = 0;
            // The character ' ' is 32, so the loop runs once per bit of the int, low bit first.
            for (char j = ' '; j > 0; j--)
            {
                int b = val ^ CRC32;
                val >>= 1;
                CRC32 >>= 1;
                if ((b & 1) == 1)
                {
                    CRC32 ^= 0x4C11DB7;
                }
            }
            return CRC32;
        }
        /// <summary>
        /// Returns the ciphertext as lowercase hex, or empty for null or empty input. PKCS7 pads to
        /// 8-byte blocks: 5 UTF-8 bytes give 8 bytes (16 hex digits), 8 bytes give 16.
        /// </summary>
        public static string SymmetricEncrypt(string Data)
        {
            if (String.IsNullOrEmpty(Data)) return string.Empty;
            byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(Data);
            ICryptoTransform cTransform = GetCryptoServiceProvider().CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            return CreateEncyptedString(resultArray);
        }

        private static string CreateEncyptedString(byte[] resultArray)
        {
            string str = string.Empty;
            for (int i = 0; i < resultArray.Length; i++)
            {
                str += resultArray[i].ToString("x2");
            }
            return str;
        }
        /// <summary>
        /// One-way MD5, not reversible. Encoding.Default follows the system code page, so the same
        /// text can hash differently on machines with different code pages.
        /// </summary>
        public static string Encrypt(string input)
        {
            if (String.IsNullOrEmpty(input)) return string.Empty;
            MD5 md5Hasher = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hasher.ComputeHash(Encoding.Default.GetBytes(input));

            return CreateEncyptedString(data);
        }
        public static string Encrypt(byte[] input)
        {
            // A null array throws here, unlike the string overload.
            if (input.Length <= 0) return string.Empty;
            MD5 md5Hasher = MD5.Create();

            // Compute the hash of the input bytes.
            byte[] data = md5Hasher.ComputeHash(input);

            return CreateEncyptedString(data);
        }



        /// <summary>
        /// Expects the hex produced by SymmetricEncrypt. An odd trailing digit is dropped by the
        /// halving, and a non-hex pair throws FormatException. Each decrypted byte becomes one char
        /// in the range 0 to 255.
        /// </summary>
        public static string Decrypt(string Data)
        {
            if (String.IsNullOrEmpty(Data)) return string.Empty;
            byte[] toEncryptArray = new byte[Data.Length / 2];
            for (int i = 0; i < toEncryptArray.Length; i++)
            {
                toEncryptArray[i] = Convert.ToByte(Data.Substring(i * 2, 2), 16);
            }
            ICryptoTransform cTransform = GetCryptoServiceProvider().CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            string str = string.Empty;
            for (int i = 0; i < resultArray.Length; ++i)
            {
                str += (char)resultArray[i];
            }
            return str;
        }


        /// <summary>
        /// The key is the MD5 of the key text: 16 bytes, which TripleDES accepts as a key. Mode and
        /// padding must stay as they are to read data written earlier.
        /// </summary>
        private static TripleDESCryptoServiceProvider GetCryptoServiceProvider()
        {
            // Compute the MD5 hash of the key.
            byte[] key = hashmd5.ComputeHash(pKeyArray);
            tdes.Key = key;
            tdes.IV = IVArray;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;
            return tdes;
        }

        /// <summary>
        /// Replaces the file. WriteLine adds a line terminator, so reading back returns it too.
        /// Errors are shown in a message box, not thrown.
        /// </summary>
        public static void EncryptTextToFile(String Data, String FileName)
        {
            FileStream fOut = null;
            CryptoStream encStream = null;
            StreamWriter sWriter = null;
            try
            {

                // Create the specified file, replacing any existing one. 
                fOut = File.Open(FileName, FileMode.Create);

                // Create a CryptoStream using the FileStream and the configured key and initialization vector (IV). 
                encStream = new CryptoStream(fOut,
                   GetCryptoServiceProvider().CreateEncryptor(),
                   CryptoStreamMode.Write);

                // Create a StreamWriter using the CryptoStream. 
                sWriter = new StreamWriter(encStream);

                // Write the encryptedString to the file. 

                sWriter.WriteLine(Data);
            }
            catch (SystemException s)
            {
                System.Windows.Forms.MessageBox.Show(s.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                //Close the streams. 
                if (sWriter != null) sWriter.Close();
                // Writer first, then CryptoStream, then file: closing the CryptoStream writes the
                // final padded block, which is lost if the file is closed first.
                if (encStream != null) encStream.Close();
                if (fOut != null) fOut.Close();
            }
        }

        /// <summary>
        /// Returns null after showing a message on any failure; otherwise returns the whole text,
        /// including the trailing line terminator.
        /// </summary>
        public static string DecryptTextFromFile(String FileName)
        {
            string returnString = null;
            FileStream fIn = null;
            CryptoStream encStreamRead = null;
            StreamReader sReader = null;
            try
            {

                //Open the specified file.
                fIn = File.Open(FileName, FileMode.Open);


                // Create a CryptoStream using the FileStream and the configured key and initialization vector (IV).
                encStreamRead = new CryptoStream(fIn,
                      GetCryptoServiceProvider().CreateDecryptor(),
                      CryptoStreamMode.Read);

                // Create a StreamReader using the CryptoStream.
                sReader = new StreamReader(encStreamRead);

                //read the encyrpted string from the file. 
                returnString = sReader.ReadToEnd();

            }
            catch (SystemException s)
            {
                MessageBox.Show(s.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                // A stream that failed to decrypt throws the same error again when it is closed: only the file is closed.
                sReader = null;
                encStreamRead = null;
            }
            finally
            {
                //Close the streams.
                if (sReader != null) sReader.Close();
                if (encStreamRead != null) encStreamRead.Close();
                if (fIn != null) fIn.Close();
            }
            return returnString;
        }
    }
}
