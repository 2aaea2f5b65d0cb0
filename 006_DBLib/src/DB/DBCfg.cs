/*
 * Holds the database settings as XML-serializable properties. Each setter notifies bindings and
 * sets IsChanged only when the value actually differs, so assigning the same value again leaves
 * IsChanged false.
 */
using System;
using DesignPatterns;

namespace DBLib.DB
{
    /// <summary>
    /// Database connection settings: back end (0 Local, 1 Remote, 2 PC), local folder and server login.
    /// </summary>
    public class DBCfg : EditableObject
    {
        private int pRemote;
        private string pPath;
        private string pDataSource;
        private string pInitCatalog;
        private string pUserId;
        private string pPassword;
        private bool pPersistentSecurityInfo;

        /// <summary>
        /// ConnectionManger reads this as ConnectionTypeEnum: 1 means a remote terminal, 2 a
        /// server, and any other value the local file.
        /// </summary>
        public int param_Remote
        {
            get { return pRemote; }
            set { if (pRemote != value) { pRemote = value; OnPropertyChanged("param_Remote"); } }
        }

        /// <summary>
        /// This is the folder of the local database file; ConnectionManger combines it with the
        /// file name only for the local back end.
        /// </summary>
        public string Path
        {
            get { return pPath; }
            set { if (pPath != value) { pPath = value; OnPropertyChanged("Path"); } }
        }

        /// <summary>
        /// For the remote back end this is the other terminal's host, and it is used as that back
        /// end's connection string.
        /// </summary>
        public string param_DataSource
        {
            get { return pDataSource; }
            set { if (pDataSource != value) { pDataSource = value; OnPropertyChanged("param_DataSource"); } }
        }

        public string param_InitCatalog
        {
            get { return pInitCatalog; }
            set { if (pInitCatalog != value) { pInitCatalog = value; OnPropertyChanged("param_InitCatalog"); } }
        }

        public string param_UserId
        {
            get { return pUserId; }
            set { if (pUserId != value) { pUserId = value; OnPropertyChanged("param_UserId"); } }
        }

        public string param_Password
        {
            get { return pPassword; }
            set { if (pPassword != value) { pPassword = value; OnPropertyChanged("param_Password"); } }
        }

        public bool param_PersistentSecurityInfo
        {
            get { return pPersistentSecurityInfo; }
            set { if (pPersistentSecurityInfo != value) { pPersistentSecurityInfo = value; OnPropertyChanged("param_PersistentSecurityInfo"); } }
        }
    }
}
