/*
 * Computes and checks checksums over row or value data by joining it into one string and passing
 * that string with the fixed key pKey to PluginCbMpp.Cryptography.GetCRC16. A DataRow becomes text
 * by joining every column except the named checksum column. CheckRecord recomputes that value and
 * compares it with what the checksum column stores.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace CbScale
{
    public class DataChecker
    {


        /// <summary>
        /// Fixed key passed to every GetCRC16 call here; changing it makes previously stored
        /// checksums stop matching.
        /// </summary>
        private static UInt16 pKey = 0x662F;

        public static int GetChecksum(DataRow Row, string ColumnName)
        {
            string strData = getStrData(Row, ColumnName);

            return PluginCbMpp.Cryptography.GetCRC16(strData, pKey);
        }

        public static int GetChecksum(object[] values)
        {
            string strData = getStrData(values);

            return PluginCbMpp.Cryptography.GetCRC16(strData, pKey);
        }
        /// <summary>
        /// Takes an already joined string, so it gives the row overload's result when handed the
        /// same concatenation.
        /// </summary>
        public static int GetChecksum(string values)
        {
            string strData = values;
            return PluginCbMpp.Cryptography.GetCRC16(strData, pKey);
        }

        public static bool CheckRecord(DataRow Row, string ColumnName)
        {
            string strData = getStrData(Row, ColumnName);

            UInt16 chk1 = PluginCbMpp.Cryptography.GetCRC16(strData, pKey);
            // Convert.ToInt32 throws if the checksum column holds DBNull or text that is not a
            // number.
            int chk2 = Convert.ToInt32(Row[ColumnName]);

            // chk1 is widened to int, so a stored value above 65535 or below zero never matches.
            if (chk1 == chk2)
            {
                return true;
            }
            return false;
        }

        private static string getStrData(DataRow Row, string ColumnName)
        {
            string strData = String.Empty;

            // Columns are joined in table order with no separator; a DBNull cell adds an empty
            // string.
            foreach (DataColumn dc in Row.Table.Columns)
            {
                if (dc.ColumnName != ColumnName)
                {
                    strData += Row[dc].ToString();
                }
            }
            return strData;
        }

        private static string getStrData(object[] values)
        {
            StringBuilder sb = new StringBuilder();

            foreach (object value in values)
            {
                // Convert.ToString turns a null element into an empty string instead of throwing.
                sb.Append(Convert.ToString(value));
            }

            return sb.ToString();
        }

    }
}
