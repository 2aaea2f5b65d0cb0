/*
 * Creates the three tables of a new plugin database in a single transaction. ConfigPdf and
 * ConfigNetPrinter are keyed by Instance, and ConfigTxPdfFile has no key.
 */
using System.Data.SqlServerCe;

namespace PluginPtPrint.DBStore.PluginPtPrint
{
    /// <summary>
    /// The schema of the plugin's database.
    /// </summary>
    public static class DatabaseFile
    {
        /// <summary>
        /// EntityBase calls this right after it creates the database file. On a database that
        /// already has these tables, the first CREATE TABLE fails and nothing is committed.
        /// </summary>
        internal static void CreateTables(SqlCeConnection connection)
        {
            using (SqlCeTransaction transaction = connection.BeginTransaction())
            {
                using (SqlCeCommand command = connection.CreateCommand())
                {
                    // Each statement must be enlisted in the open transaction, or the command
                    // cannot execute on the connection.
                    command.Transaction = transaction;
                    // The three BIT columns are NOT NULL, which is why the repository writes false
                    // for an unset flag.
                    command.CommandText = "CREATE TABLE [ConfigPdf](Instance NVARCHAR(50) PRIMARY KEY NOT NULL, param_FileName NVARCHAR(100), MemoryDevice NVARCHAR(255), Overwrite BIT NOT NULL, param_EnableMail BIT NOT NULL, param_MailTo NVARCHAR(255), param_MailCc NVARCHAR(255), param_MailBcc NVARCHAR(255), param_Subject NVARCHAR(100), param_Text NVARCHAR(255), param_EnableFtp BIT NOT NULL, param_HostFolder NVARCHAR(100), param_DelTxPdfAfterDays INT, param_PrintDriver NVARCHAR(50))";
                    command.ExecuteNonQuery();
                    // There is no key, so several rows may share one PdfFileName.
                    command.CommandText = "CREATE TABLE [ConfigTxPdfFile](PdfFileName NVARCHAR(255) NOT NULL, SentDate NVARCHAR(20), SentByMail BIT, SentByFtp BIT)";
                    command.ExecuteNonQuery();
                    command.CommandText = "CREATE TABLE [ConfigNetPrinter](Instance NVARCHAR(50) PRIMARY KEY NOT NULL, param_IP NVARCHAR(15), param_Driver NVARCHAR(50), param_Color NVARCHAR(50), param_Port INT, param_PrintDriver NVARCHAR(50))";
                    command.ExecuteNonQuery();
                }
                // Immediate commit writes the new schema to the file now rather than later.
                transaction.Commit(CommitMode.Immediate);
            }
        }
    }
}
