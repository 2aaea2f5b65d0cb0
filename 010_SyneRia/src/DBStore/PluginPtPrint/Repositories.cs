/*
 * Runs parameterised SQL on EntityBase's shared connection and maps rows to the plugin's entity
 * classes. Query executes the statements and turns each value's runtime type into a parameter
 * type. Each repository supplies a createItem that reads one row by column name, plus the
 * name/value pairs for its statements. Select returns null instead of an empty list, so every
 * caller of a ToList or Select method has to check for null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace PluginPtPrint.DBStore.PluginPtPrint
{
    /// <summary>
    /// Reads the rows of a query; like the other plugins' repositories, no row gives null.
    /// </summary>
    internal static class Query
    {
        public static List<T> Select<T>(string sql, Func<IDataReader, T> createItem, params object[] nameValues)
        {
            var list = new List<T>();
            using (SqlCeCommand cmd = EntityBase.CreateCommand())
            {
                cmd.CommandText = sql;
                AddParameters(cmd, nameValues);
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        list.Add(createItem(reader));
                }
            }
            // With no matching rows, the result is null. For example, SelectByInstance on an
            // unknown instance returns null, not a list of length 0.
            if (list.Count <= 0)
                return null;
            return list;
        }

        /// <summary>
        /// Returns the number of rows affected. An Update or Delete that matches no row returns 0
        /// and does not throw.
        /// </summary>
        public static int Execute(string sql, params object[] nameValues)
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand())
            {
                cmd.CommandText = sql;
                AddParameters(cmd, nameValues);
                return cmd.ExecuteNonQuery();
            }
        }

        private static void AddParameters(SqlCeCommand cmd, object[] nameValues)
        {
            // Pairs are read two at a time, so the array must have an even length. With an odd
            // length, reading the last value throws IndexOutOfRangeException.
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                object value = nameValues[i + 1];
                // The type follows the boxed value: a bool? that has a value boxes as bool and
                // becomes Bit. A null gives NVarChar and is sent as DBNull. For example, ("@Port",
                // 9100) becomes Int, and ("@IP", null) becomes an NVarChar NULL.
                SqlDbType type = value is bool ? SqlDbType.Bit : value is int ? SqlDbType.Int : SqlDbType.NVarChar;
                cmd.Parameters.Add((string)nameValues[i], type).Value = value ?? DBNull.Value;
            }
        }

        public static string GetString(IDataReader reader, string name)
        {
            // GetOrdinal throws if the query has no such column. A NULL column gives null rather
            // than a default value.
            return reader.IsDBNull(reader.GetOrdinal(name)) ? null : Convert.ToString(reader[name]);
        }

        public static bool? GetBool(IDataReader reader, string name)
        {
            return reader.IsDBNull(reader.GetOrdinal(name)) ? (bool?)null : Convert.ToBoolean(reader[name]);
        }

        public static int? GetInt(IDataReader reader, string name)
        {
            return reader.IsDBNull(reader.GetOrdinal(name)) ? (int?)null : Convert.ToInt32(reader[name]);
        }
    }

    public class ConfigPdfRepository
    {
        /// <summary>
        /// Columns are read by name, so the column order that SELECT * returns does not matter.
        /// </summary>
        private static ConfigPdf createItem(IDataReader reader)
        {
            var item = new ConfigPdf();
            item.Instance = Query.GetString(reader, "Instance");
            item.param_FileName = Query.GetString(reader, "param_FileName");
            item.MemoryDevice = Query.GetString(reader, "MemoryDevice");
            item.Overwrite = Query.GetBool(reader, "Overwrite");
            item.param_EnableMail = Query.GetBool(reader, "param_EnableMail");
            item.param_MailTo = Query.GetString(reader, "param_MailTo");
            item.param_MailCc = Query.GetString(reader, "param_MailCc");
            item.param_MailBcc = Query.GetString(reader, "param_MailBcc");
            item.param_Subject = Query.GetString(reader, "param_Subject");
            item.param_Text = Query.GetString(reader, "param_Text");
            item.param_EnableFtp = Query.GetBool(reader, "param_EnableFtp");
            item.param_HostFolder = Query.GetString(reader, "param_HostFolder");
            item.param_DelTxPdfAfterDays = Query.GetInt(reader, "param_DelTxPdfAfterDays");
            item.param_PrintDriver = Query.GetString(reader, "param_PrintDriver");
            return item;
        }

        private static object[] values(ConfigPdf item)
        {
            // Unset flags become false because their columns are BIT NOT NULL. A null day count is
            // sent as NULL, which its INT column allows. Create and Update use this one list, and
            // the parameters are named, so their order here does not matter.
            return new object[] { "@Instance", item.Instance, "@FileName", item.param_FileName, "@MemoryDevice", item.MemoryDevice,
                "@Overwrite", item.Overwrite ?? false, "@EnableMail", item.param_EnableMail ?? false, "@MailTo", item.param_MailTo,
                "@MailCc", item.param_MailCc, "@MailBcc", item.param_MailBcc, "@Subject", item.param_Subject, "@Text", item.param_Text,
                "@EnableFtp", item.param_EnableFtp ?? false, "@HostFolder", item.param_HostFolder,
                "@DelTxPdfAfterDays", item.param_DelTxPdfAfterDays, "@PrintDriver", item.param_PrintDriver };
        }

        public List<ConfigPdf> ToList()
        {
            return Query.Select("SELECT * FROM ConfigPdf", createItem);
        }

        public List<ConfigPdf> SelectByInstance(string Instance)
        {
            return Query.Select("SELECT * FROM ConfigPdf WHERE Instance=@Instance", createItem, "@Instance", Instance);
        }

        public int Create(ConfigPdf item)
        {
            return Query.Execute("INSERT INTO ConfigPdf(Instance, param_FileName, MemoryDevice, Overwrite, param_EnableMail, param_MailTo, param_MailCc, param_MailBcc, param_Subject, param_Text, param_EnableFtp, param_HostFolder, param_DelTxPdfAfterDays, param_PrintDriver) VALUES(@Instance, @FileName, @MemoryDevice, @Overwrite, @EnableMail, @MailTo, @MailCc, @MailBcc, @Subject, @Text, @EnableFtp, @HostFolder, @DelTxPdfAfterDays, @PrintDriver)", values(item));
        }

        /// <summary>
        /// Instance appears only in WHERE, so Update cannot rename an instance. Doing that takes a
        /// Delete followed by a Create.
        /// </summary>
        public int Update(ConfigPdf item)
        {
            return Query.Execute("UPDATE ConfigPdf SET param_FileName=@FileName, MemoryDevice=@MemoryDevice, Overwrite=@Overwrite, param_EnableMail=@EnableMail, param_MailTo=@MailTo, param_MailCc=@MailCc, param_MailBcc=@MailBcc, param_Subject=@Subject, param_Text=@Text, param_EnableFtp=@EnableFtp, param_HostFolder=@HostFolder, param_DelTxPdfAfterDays=@DelTxPdfAfterDays, param_PrintDriver=@PrintDriver WHERE Instance=@Instance", values(item));
        }

        /// <summary>
        /// Only the item's Instance is used to find the row.
        /// </summary>
        public int Delete(ConfigPdf item)
        {
            return Query.Execute("DELETE FROM ConfigPdf WHERE Instance=@Instance", "@Instance", item.Instance);
        }
    }

    public class ConfigTxPdfFileRepository
    {
        private static ConfigTxPdfFile createItem(IDataReader reader)
        {
            var item = new ConfigTxPdfFile();
            item.PdfFileName = Query.GetString(reader, "PdfFileName");
            item.SentDate = Query.GetString(reader, "SentDate");
            item.SentByMail = Query.GetBool(reader, "SentByMail");
            item.SentByFtp = Query.GetBool(reader, "SentByFtp");
            return item;
        }

        /// <summary>
        /// The flags may be null, and the table stores NULL for them.
        /// </summary>
        public int Create(string PdfFileName, string SentDate, bool? SentByMail, bool? SentByFtp)
        {
            return Query.Execute("INSERT INTO ConfigTxPdfFile(PdfFileName, SentDate, SentByMail, SentByFtp) VALUES(@PdfFileName, @SentDate, @SentByMail, @SentByFtp)",
                "@PdfFileName", PdfFileName, "@SentDate", SentDate, "@SentByMail", SentByMail, "@SentByFtp", SentByFtp);
        }

        public List<ConfigTxPdfFile> SelectBySentMail(bool SentByMail)
        {
            // A row whose SentByMail is NULL matches neither true nor false, because an SQL
            // comparison with NULL is never true.
            return Query.Select("SELECT * FROM ConfigTxPdfFile WHERE SentByMail=@SentByMail", createItem, "@SentByMail", SentByMail);
        }

        public List<ConfigTxPdfFile> SelectBySentFtp(bool SentByFtp)
        {
            return Query.Select("SELECT * FROM ConfigTxPdfFile WHERE SentByFtp=@SentByFtp", createItem, "@SentByFtp", SentByFtp);
        }

        /// <summary>
        /// Sent: the files every enabled channel has sent, which are those with a SentDate.
        /// </summary>
        public List<ConfigTxPdfFile> SelectBySent(bool Sent)
        {
            // The choice between two fixed queries is made in code, so this statement takes no
            // parameters.
            return Query.Select(Sent ? "SELECT * FROM ConfigTxPdfFile WHERE SentDate IS NOT NULL" : "SELECT * FROM ConfigTxPdfFile WHERE SentDate IS NULL", createItem);
        }

        public int Update(ConfigTxPdfFile item)
        {
            // Rows are matched by file name only. Because the table has no key, every row with
            // that name gets the new values.
            return Query.Execute("UPDATE ConfigTxPdfFile SET SentDate=@SentDate, SentByMail=@SentByMail, SentByFtp=@SentByFtp WHERE PdfFileName=@PdfFileName",
                "@SentDate", item.SentDate, "@SentByMail", item.SentByMail, "@SentByFtp", item.SentByFtp, "@PdfFileName", item.PdfFileName);
        }

        public int Delete(ConfigTxPdfFile item)
        {
            return Query.Execute("DELETE FROM ConfigTxPdfFile WHERE PdfFileName=@PdfFileName", "@PdfFileName", item.PdfFileName);
        }
    }

    public class ConfigNetPrinterRepository
    {
        private static ConfigNetPrinter createItem(IDataReader reader)
        {
            var item = new ConfigNetPrinter();
            item.Instance = Query.GetString(reader, "Instance");
            item.param_IP = Query.GetString(reader, "param_IP");
            item.param_Driver = Query.GetString(reader, "param_Driver");
            item.param_Color = Query.GetString(reader, "param_Color");
            // A NULL port reads as 0, because param_Port is a plain int.
            item.param_Port = Query.GetInt(reader, "param_Port") ?? 0;
            item.param_PrintDriver = Query.GetString(reader, "param_PrintDriver");
            return item;
        }

        public List<ConfigNetPrinter> ToList()
        {
            return Query.Select("SELECT * FROM ConfigNetPrinter", createItem);
        }

        public List<ConfigNetPrinter> SelectByInstance(string Instance)
        {
            return Query.Select("SELECT * FROM ConfigNetPrinter WHERE Instance=@Instance", createItem, "@Instance", Instance);
        }

        public int Create(string Instance, string param_IP, string param_Driver, string param_Color, int param_Port, string param_PrintDriver)
        {
            // The port is an int, so it is sent as an Int parameter.
            return Query.Execute("INSERT INTO ConfigNetPrinter(Instance, param_IP, param_Driver, param_Color, param_Port, param_PrintDriver) VALUES(@Instance, @IP, @Driver, @Color, @Port, @PrintDriver)",
                "@Instance", Instance, "@IP", param_IP, "@Driver", param_Driver, "@Color", param_Color, "@Port", param_Port, "@PrintDriver", param_PrintDriver);
        }

        public int Update(ConfigNetPrinter item)
        {
            // As with ConfigPdf, Instance is only the WHERE key and cannot be changed here.
            return Query.Execute("UPDATE ConfigNetPrinter SET param_IP=@IP, param_Driver=@Driver, param_Color=@Color, param_Port=@Port, param_PrintDriver=@PrintDriver WHERE Instance=@Instance",
                "@IP", item.param_IP, "@Driver", item.param_Driver, "@Color", item.param_Color, "@Port", item.param_Port, "@PrintDriver", item.param_PrintDriver, "@Instance", item.Instance);
        }

        public int Delete(ConfigNetPrinter item)
        {
            return Query.Execute("DELETE FROM ConfigNetPrinter WHERE Instance=@Instance", "@Instance", item.Instance);
        }
    }
}
