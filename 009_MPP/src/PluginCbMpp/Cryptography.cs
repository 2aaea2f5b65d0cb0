using System;
using System.IO;
using System.Text;

namespace PluginCbMpp
{
    /// <summary>
    /// CRC-16 (CCITT polynomial 0x1021) of texts and files; the key is the start value.
    /// </summary>
    public class Cryptography
    {
        private const UInt16 DEFAULT_KEY = 0xFFFF;

        public static UInt16 GetCRC16(string data)
        {
            return GetCRC16(data, DEFAULT_KEY);
        }

        public static UInt16 GetCRC16(string data, UInt16 key)
        {
            return crc16(Encoding.UTF8.GetBytes(data ?? string.Empty), key);
        }

        public static int GetCRC16_FILE(string fileName)
        {
            return crc16(File.ReadAllBytes(fileName), DEFAULT_KEY);
        }

        /// <summary>
        /// The rule of the year password is not known, so every password is refused.
        /// </summary>
        public static bool CheckPassword(string user, string password)
        {
            return false;
        }

        private static UInt16 crc16(byte[] data, UInt16 crc)
        {
            foreach (byte b in data)
            {
                crc ^= (UInt16)(b << 8);
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 0x8000) != 0 ? (UInt16)((crc << 1) ^ 0x1021) : (UInt16)(crc << 1);
                }
            }
            return crc;
        }
    }
}
