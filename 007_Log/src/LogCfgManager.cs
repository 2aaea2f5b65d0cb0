/*
 * Keeps one process-wide log configuration, stored as attributes of a single Config element in
 * LogCfg.xml under the config folder. The static constructor builds the instance, and its
 * constructor loads the file into CurrentCfg. Every read or write goes through ConfigFile, which
 * creates the XML on first use. It either migrates settings out of the MF_DB.sdf database or
 * writes defaults. Save writes edited values back to the file, and ShowCfg reloads CurrentCfg
 * after the settings dialog closes, so log calls see file changes only after a Load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Data.SqlServerCe;
using System.Data;
using System.Linq;

namespace Log
{
    public class LogCfgManager
    {
        #region Singleton
        private static readonly LogCfgManager instance;
        
        static LogCfgManager()
        {
            instance = new LogCfgManager();
        }

        #region Propiedades y Metodos 
        public static LogCfgManager Instance { get { return instance; } }
        #endregion

        #endregion

        #region Atributos
        /// <summary>
        /// Full path of LogCfg.xml; the ConfigFile getter reads it, so the constructor assigns it
        /// before calling Load.
        /// </summary>
        private string pConfigFile;
        #endregion
        
        #region Constructores

        public LogCfgManager()
        {
            this.pConfigFile = Path.EnvironmentInfo.Instance.ConfigFolder + "\\LogCfg.xml";
            this.CurrentCfg = this.Load();
        }
        #endregion

        #region Props
        /// <summary>
        /// Replaced as a whole by ShowCfg; Save does not update it.
        /// </summary>
        internal LogCfg CurrentCfg { get; private set; }

        /// <summary>
        /// Returns the XML path and creates the file first if it is missing. When MF_DB.sdf exists,
        /// its stored settings are copied into the XML, or defaults are written if it holds none.
        /// Its Log table is then dropped, and the database file is deleted when no Framework table
        /// remains. Any failure during that migration is reported to LogFile and yields null.
        /// </summary>
        private string ConfigFile
        {
            get
            {
                if (!File.Exists(pConfigFile))
                {
                    if (File.Exists(Path.EnvironmentInfo.Instance.ConfigFolder + "\\MF_DB.sdf"))
                    {
                        //Se dropea la tabla anterior de LOG no se migra.
                        SqlCeConnection cn = null;
                        IDbCommand cmd = null;
                        LogCfg item = null;
                        bool deleteDBFile = false;

                        try
                        {
                            cn = new SqlCeConnection(string.Format(@"Data Source= {0}\MF_DB.sdf; Case Sensitive=true; autoshrink threshold=100;", Path.EnvironmentInfo.Instance.ConfigFolder));
                            if (cn.State != ConnectionState.Open)
                                cn.Open();

                            cmd = cn.CreateCommand();

                            item = getDbItem(cmd);

                            // The XML is written and closed before the table is dropped, so a
                            // failed drop still leaves the file in place and later reads skip the
                            // migration.
                            using (StreamWriter sw = new StreamWriter(pConfigFile))
                            {
                                if (item == null)
                                {
                                    defaultCfg(sw);
                                }
                                else
                                {
                                    sw.Write(string.Format("<?xml version=\"1.0\" encoding=\"utf-8\" ?><Config param_DisplayLVL=\"{0}\" param_FileLVL=\"{1}\" param_FilePath=\"{2}\" param_EmailLVL=\"{3}\" param_MailTo=\"{4}\" param_MailCc=\"{5}\" param_MailBcc=\"{6}\" param_EnabledMail=\"{7}\"/>", item.param_DisplayLVL, item.param_FileLVL, item.param_FilePath, item.param_EmailLVL, item.param_MailTo, item.param_MailCc, item.param_MailBcc, item.param_EnabledMail));
                                }
                            }

                            dropTable(cmd, "Log");

                            // Only when no Framework table is found is the database file marked
                            // for deletion.
                            if (!existsTable(cmd, "Framework"))
                            {
                                deleteDBFile = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogFile.ReportError(ex);
                            return null;
                        }
                        finally
                        {
                            if (cmd != null)
                                cmd.Dispose();
                            if (cn != null)
                                cn.Close();

                            // Runs after the connection is closed; because the flag is set last in
                            // the try, an exception earlier in the migration leaves the database
                            // file in place.
                            if (deleteDBFile)
                            {
                                File.Delete(Path.EnvironmentInfo.Instance.ConfigFolder + "\\MF_DB.sdf");
                            }
                        }
                    }
                    else
                    {
                        using (StreamWriter sw = new StreamWriter(pConfigFile))
                        {
                            defaultCfg(sw);
                        }
                    }
                }

                return pConfigFile;
            }
        }
        #endregion

        #region PropsPrivados

        #region dropTable
        /// <summary>
        /// Wraps the name in brackets and doubles any ']' so it stays one identifier; for example,
        /// "Log" gives DROP TABLE [Log].
        /// </summary>
        private static void dropTable(IDbCommand cmd, string tableName)
        {
            cmd.CommandText = string.Format("DROP TABLE [{0}]", tableName.Replace("]", "]]"));
            cmd.ExecuteNonQuery();
        }
        #endregion

        #region defaultCfg
        /// <summary>
        /// Writes a config with every level at ERROR, mail disabled and empty recipients; the file
        /// path is the first storage device name, or empty when the list is null or has no entries.
        /// </summary>
        private static void defaultCfg(StreamWriter sw)
        {
            string devName = string.Empty;

            List<string> storageDeviceList = Path.StorageDevice.GetDeviceList();
            if(storageDeviceList != null && storageDeviceList.Count > 0)
            {
                devName = storageDeviceList.ToArray()[0];
            }

            sw.Write(string.Format("<?xml version=\"1.0\" encoding=\"utf-8\" ?><Config param_DisplayLVL=\"ERROR\" param_FileLVL=\"ERROR\" param_FilePath=\"{0}\" param_EmailLVL=\"ERROR\" param_MailTo=\"\" param_MailCc=\"\" param_MailBcc=\"\" param_EnabledMail=\"False\"/>", devName));
        }
        #endregion

        #region existsTable
        /// <summary>
        /// ExecuteScalar returns null when the query yields no rows, so a table counts as existing
        /// when at least one of its columns is listed. Parameters are cleared first because the
        /// same command object is reused.
        /// </summary>
        private static bool existsTable(IDbCommand cmd, string tableName)
        {
            cmd.CommandText = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE (TABLE_NAME = @tableName)";
            cmd.Parameters.Clear();
            IDbDataParameter tableNameParameter = cmd.CreateParameter();
            tableNameParameter.ParameterName = "@tableName";
            tableNameParameter.Value = tableName;
            cmd.Parameters.Add(tableNameParameter);
            return cmd.ExecuteScalar() != null;
        }
        #endregion

        #region getDbItem
        /// <summary>
        /// Reads the stored settings through the already open command; a null result makes the
        /// migration write defaults instead.
        /// </summary>
        private LogCfg getDbItem(IDbCommand command)
        {
            var repository = new LogCfgRepository();
            return repository.Select(command);
        } 
 
        #endregion
        #endregion

        #region Publics

        #region Load

        /// <summary>
        /// Builds a fresh LogCfg from the root element's attributes. A missing attribute makes the
        /// indexer return null and the read throw, and param_EnabledMail must parse as a boolean
        /// such as True or False. Clearing XmlResolver stops the document from fetching external
        /// resources.
        /// </summary>
        internal LogCfg Load()
        { 
            LogCfg _CurrentCfg = new LogCfg();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(ConfigFile);

            _CurrentCfg.param_DisplayLVL = xmlDoc.DocumentElement.Attributes["param_DisplayLVL"].Value;
            _CurrentCfg.param_EmailLVL = xmlDoc.DocumentElement.Attributes["param_EmailLVL"].Value;
            _CurrentCfg.param_EnabledMail = bool.Parse(xmlDoc.DocumentElement.Attributes["param_EnabledMail"].Value);
            _CurrentCfg.param_FileLVL = xmlDoc.DocumentElement.Attributes["param_FileLVL"].Value;
            _CurrentCfg.param_FilePath = xmlDoc.DocumentElement.Attributes["param_FilePath"].Value;
            _CurrentCfg.param_MailBcc = xmlDoc.DocumentElement.Attributes["param_MailBcc"].Value;
            _CurrentCfg.param_MailCc = xmlDoc.DocumentElement.Attributes["param_MailCc"].Value;
            _CurrentCfg.param_MailTo = xmlDoc.DocumentElement.Attributes["param_MailTo"].Value;

            return _CurrentCfg;
        }
        #endregion

        #region Save

        /// <summary>
        /// Null input is ignored. The existing file is loaded first so only attribute values
        /// change, and each attribute must already be present. CurrentCfg is left as it was.
        /// </summary>
        internal void Save(LogCfg item)
        {
            if (item == null)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(ConfigFile);

            xmlDoc.DocumentElement.Attributes["param_DisplayLVL"].Value = item.param_DisplayLVL;
            xmlDoc.DocumentElement.Attributes["param_EmailLVL"].Value = item.param_EmailLVL;
            xmlDoc.DocumentElement.Attributes["param_EnabledMail"].Value = item.param_EnabledMail.ToString();
            xmlDoc.DocumentElement.Attributes["param_FileLVL"].Value = item.param_FileLVL;
            xmlDoc.DocumentElement.Attributes["param_FilePath"].Value = item.param_FilePath;
            xmlDoc.DocumentElement.Attributes["param_MailBcc"].Value = item.param_MailBcc;
            xmlDoc.DocumentElement.Attributes["param_MailCc"].Value = item.param_MailCc;
            xmlDoc.DocumentElement.Attributes["param_MailTo"].Value = item.param_MailTo;

            xmlDoc.Save(ConfigFile);
        }
        #endregion

        #region ShowCfg

        /// <summary>
        /// Blocks on the modal settings dialog, then reloads so later log calls see whatever the
        /// file now holds.
        /// </summary>
        public void ShowCfg()
        {
            LogCfgForm logCfgForm = new LogCfgForm();

            logCfgForm.ShowDialog();

            CurrentCfg = this.Load();
        }
        #endregion

        #endregion
    }
}
