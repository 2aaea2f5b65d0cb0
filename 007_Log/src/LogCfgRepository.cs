/*
 * Loads the logging settings from the [Log] table through a command the caller supplies. Select
 * reads only the first row and copies each column into a LogCfg.
 */
using System;
using System.Data;

namespace Log
{
    /// <summary>
    /// Reads the legacy [Log] settings row of MF_DB.sdf.
    /// </summary>
    internal class LogCfgRepository
    {
        /// <summary>
        /// The first row of [Log], or null when the table is empty.
        /// </summary>
        public LogCfg Select(IDbCommand command)
        {
            command.CommandText = "SELECT * FROM [Log]";
            // The command may be reused by other queries, so leftover parameters are dropped
            // before this one runs.
            command.Parameters.Clear();

            using (IDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                {
                    return null;
                }

                LogCfg item = new LogCfg();
                // The as-casts turn a DBNull or non-text column into null instead of throwing.
                item.param_DisplayLVL = reader["param_DisplayLVL"] as string;
                item.param_FileLVL = reader["param_FileLVL"] as string;
                item.param_FilePath = reader["param_FilePath"] as string;
                item.param_EmailLVL = reader["param_EmailLVL"] as string;
                item.param_MailTo = reader["param_MailTo"] as string;
                item.param_MailCc = reader["param_MailCc"] as string;
                item.param_MailBcc = reader["param_MailBcc"] as string;
                // Mail stays disabled unless the column holds a real boolean true, so DBNull gives
                // false.
                item.param_EnabledMail = reader["param_EnabledMail"] is bool && (bool)reader["param_EnabledMail"];
                return item;
            }
        }
    }
}
