// Stand-in for System.Data.SqlServerCe.SqlCeConnection / SqlCeEngine (SQL Server Compact 3.5) over Mono.Data.Sqlite.
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string pConnectionString;
        internal SqliteConnection Inner;
        internal SqlCeTransaction CurrentTransaction;

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString)
        {
            pConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return pConnectionString; }
            set { pConnectionString = value; }
        }

        public override string Database { get { return DataSource; } }

        public override string DataSource { get { return HostPath(pConnectionString); } }

        /// <summary>
        /// A fixed value in this stub; the real property reports the version of the SQL Server
        /// Compact engine in use.
        /// </summary>
        public override string ServerVersion { get { return "3.5"; } }

        public override ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        /// <summary>
        /// The "Data Source" of a SQL CE connection string as a host path (CE "\" becomes "/").
        /// Other keys (Case Sensitive, autoshrink threshold, ...) are ignored.
        /// </summary>
        internal static string HostPath(string connectionString)
        {
            foreach (string part in (connectionString ?? string.Empty).Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    return Regex.Replace(part.Substring(eq + 1).Trim().Replace('\\', '/'), "/+", "/");
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Like SQL CE, a missing database file is an error, never created here.
        /// </summary>
        public override void Open()
        {
            string path = DataSource;
            if (!File.Exists(path))
            {
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]");
            }
            Inner = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True");
            SqlCeException.Run(delegate { Inner.Open(); return 0; });
        }

        public override void Close()
        {
            if (Inner != null)
            {
                Inner.Dispose();
                Inner = null;
            }
            CurrentTransaction = null;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public new SqlCeTransaction BeginTransaction()
        {
            return (SqlCeTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // The isolationLevel argument is ignored in this stub, whereas the real connection
            // starts the transaction at the requested level.
            CurrentTransaction = new SqlCeTransaction(this, SqlCeException.Run(delegate { return Inner.BeginTransaction(); }));
            return CurrentTransaction;
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeEngine : IDisposable
    {
        private string pConnectionString;

        public SqlCeEngine(string connectionString)
        {
            pConnectionString = connectionString;
        }

        /// <summary>
        /// Creates an empty database file; throws if it already exists.
        /// </summary>
        public void CreateDatabase()
        {
            string path = SqlCeConnection.HostPath(pConnectionString);
            if (File.Exists(path))
            {
                throw new SqlCeException("File already exists. Try using a different database name. [ File name = " + path + " ]");
            }
            SqlCeException.Run(delegate { SqliteConnection.CreateFile(path); return 0; });
        }

        public void Dispose() { }
    }

    public enum CommitMode
    {
        Deferred = 0,
        Immediate = 1
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        private SqlCeConnection pConnection;
        internal SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            pConnection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return pConnection; } }

        /// <summary>
        /// A fixed value in this stub; the real property reports the level the transaction was
        /// started with.
        /// </summary>
        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }

        public override void Commit()
        {
            SqlCeException.Run(delegate { Inner.Commit(); return 0; });
            end();
        }

        public void Commit(CommitMode mode)
        {
            // The mode is ignored in this stub and both modes commit the same way. In the real
            // class, Immediate flushes the commit to the database file at once, while Deferred
            // lets the flush happen later.
            Commit();
        }

        public override void Rollback()
        {
            SqlCeException.Run(delegate { Inner.Rollback(); return 0; });
            end();
        }

        private void end()
        {
            if (pConnection != null && pConnection.CurrentTransaction == this)
            {
                pConnection.CurrentTransaction = null;
            }
        }

        /// <summary>
        /// Disposing a transaction that was not committed rolls it back.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Inner != null)
            {
                Inner.Dispose();
                Inner = null;
                end();
            }
            base.Dispose(disposing);
        }
    }
}
