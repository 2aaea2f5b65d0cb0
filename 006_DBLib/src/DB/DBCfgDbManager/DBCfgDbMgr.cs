using System;
using System.IO;
using System.Xml.Serialization;
using Path;

namespace DBLib.DB.DBCfgDbManager
{
    /// <summary>
    /// Loads and stores the database settings (DBCfg.xml in the configuration folder).
    /// </summary>
    public static class DBCfgDbMgr
    {
        private const string FILE_NAME = "DBCfg.xml";
        private static DBCfg pConfiguration;

        private static string FileName
        {
            get { return System.IO.Path.Combine(EnvironmentInfo.Instance.ConfigFolder, FILE_NAME); }
        }

        /// <summary>
        /// A copy of the current settings; the defaults (local database in the DB store) until they are saved. What a
        /// caller changes on its copy is in use only once Update stores it.
        /// </summary>
        public static DBCfg Configuration
        {
            get
            {
                if (pConfiguration == null)
                {
                    if (File.Exists(FileName))
                    {
                        using (StreamReader reader = new StreamReader(FileName))
                            pConfiguration = (DBCfg)new XmlSerializer(typeof(DBCfg)).Deserialize(reader);
                    }
                    else
                    {
                        pConfiguration = new DBCfg();
                        pConfiguration.Path = EnvironmentInfo.Instance.DBStoreDir;
                    }
                }
                StringWriter writer = new StringWriter();
                new XmlSerializer(typeof(DBCfg)).Serialize(writer, pConfiguration);
                DBCfg copy = (DBCfg)new XmlSerializer(typeof(DBCfg)).Deserialize(new StringReader(writer.ToString()));
                copy.IsChanged = false;
                return copy;
            }
        }

        /// <summary>
        /// Stores the settings and makes them the current ones.
        /// </summary>
        public static void Update(DBCfg item)
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FileName));
            using (StreamWriter writer = new StreamWriter(FileName))
                new XmlSerializer(typeof(DBCfg)).Serialize(writer, item);
            item.IsChanged = false;
            pConfiguration = item;
        }
    }
}
