/*
 * Supplies database connections, commands and transactions to callers, either reusing one
 * long-lived connection per manager (permanent mode) or opening a fresh connection for every
 * command. Callers get a command from CreateCommand or BeginTransaction, run it, then hand it back
 * through Commit, Rollback, their Handle variants or Close, which release the connection only in
 * non-permanent mode. In permanent mode the shared connection and its transaction live in instance
 * fields guarded by pLockObject, and when a commit or rollback is not closing, a new transaction
 * replaces the finished one. Two static members hold a process-wide, single-holder claim keyed by
 * IP address, and SqlConnectionManager supplies the SQL Server connection, adapter and connection
 * string.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using Log;
using DBLib.RemoteDevice;
using DBLib.DB.DBCfgDbManager;
using Network;

namespace DBLib.Connection
{
    /// <summary>
    /// Subclasses must return an already opened connection from OpenNewConnection, because the
    /// non-permanent paths begin transactions and create commands on it without opening it.
    /// </summary>
    internal abstract class AConnectionManager
    {
        /// <summary>
        /// Static, so this lock and the claim slot below are shared by every manager instance in
        /// the process, not per connection.
        /// </summary>
        private static object syncObjectShare = new object();
        /// <summary>
        /// Holds the IP of the current claim holder; an empty string means nobody holds it.
        /// </summary>
        private static string freeToWeight = string.Empty;
        public abstract IDbConnection OpenNewConnection();
        public abstract IDbDataAdapter CreateDataAdapter(IDbConnection connection);
        /// <summary>
        /// Filled by the constructor before CreateConnectionString runs, so a caller-supplied
        /// string can take precedence over the built one.
        /// </summary>
        protected string pConnectionString;
        protected bool pIsPermanent;
        /// <summary>
        /// Used only in permanent mode; stays null until BeginTransaction runs, then is swapped for
        /// the new transaction on each commit or rollback that keeps the command open.
        /// </summary>
        protected IDbTransaction pCurrentTransaction = null;
        public IDbTransaction CurrentTransaction
        {
            get { return pCurrentTransaction; }
        }
        /// <summary>
        /// Created lazily on first use in permanent mode and never closed by this class, since
        /// Close returns early for permanent managers.
        /// </summary>
        protected IDbConnection pCurrentConnection = null;
        public string ConnectionString
        {
            get { return pConnectionString; }
        }
        /// <summary>
        /// Per-instance lock serialising the command, transaction and close paths on the shared
        /// connection.
        /// </summary>
        protected object pLockObject = new object();


        public AConnectionManager(string sqlCeFullName, string connectionstring, bool permanent)
        {
            // The fields must be set before the virtual CreateConnectionString call, which reads
            // pConnectionString and may be overridden.
            pIsPermanent = permanent;
            pConnectionString = connectionstring;
            CreateConnectionString(sqlCeFullName);
        }

        /// <summary>
        /// Opens the connection.
        /// </summary>
        /// <returns></returns>
        public virtual IDbConnection OpenConnection()
        {
            // OpenConnection takes no lock itself; the command and transaction methods call it
            // while holding pLockObject.
            if (pIsPermanent)
            {
                if (pCurrentConnection == null)
                {
                    pCurrentConnection = OpenNewConnection();
                }
                // Reopens the shared connection if it was closed elsewhere, so callers keep
                // getting a usable connection object.
                if (pCurrentConnection.State == ConnectionState.Closed)
                {
                    pCurrentConnection.Open();
                }
                return pCurrentConnection;
            }
            // Non-permanent callers own this new connection and must close it themselves.
            return OpenNewConnection();
        }

        /// <summary>
        /// Opens a connection and begins a transaction.
        /// </summary>
        /// <returns></returns>
        public virtual IDbCommand BeginTransaction()
        {
            lock (pLockObject)
            {
                if (pIsPermanent)
                {
                    if (pCurrentConnection == null)
                    {
                        pCurrentConnection = OpenConnection();
                    }
                    if (pCurrentTransaction == null)
                    {
                        // Reuses any transaction already open on the shared connection, so several
                        // BeginTransaction callers end up in the same transaction.
                        pCurrentTransaction = pCurrentConnection.BeginTransaction(IsolationLevel.ReadCommitted);
                    }
                    IDbCommand resultCommand = pCurrentConnection.CreateCommand();
                    resultCommand.Transaction = pCurrentTransaction;
                    resultCommand.Connection = pCurrentConnection;
                    return resultCommand;
                }
                else
                {
                    // Every call opens its own connection and transaction; the caller ends both
                    // through Commit or Rollback with close set to true.
                    IDbConnection conn = OpenNewConnection();
                    IDbTransaction transaction = conn.BeginTransaction(IsolationLevel.ReadCommitted);
                    IDbCommand command = conn.CreateCommand();
                    command.Transaction = transaction;
                    command.Connection = conn;
                    return command;
                }
            }
            
        }

        /// <summary>
        /// Creates a command on the already opened connection.
        /// </summary>
        /// <returns></returns>
        public virtual IDbCommand CreateCommand()
        {
            lock (pLockObject)
            {
                if (pIsPermanent)
                {
                    if (pCurrentConnection == null)
                    {
                        // Unlike BeginTransaction and the ranged overload, no transaction is
                        // attached to this command.
                        pCurrentConnection = OpenConnection();
                    }
                    IDbCommand resultCommand = pCurrentConnection.CreateCommand();
                    resultCommand.Connection = pCurrentConnection;
                    return resultCommand;
                }
                else
                {
                    IDbConnection conn = OpenNewConnection();
                    IDbCommand command = conn.CreateCommand();
                    command.Connection = conn;
                    return command;
                }
            }
            
        }

        /// <summary>
        /// Creates the command on a new connection with the records range query.
        /// </summary>
        /// <param name="startIndex">The start index.</param>
        /// <param name="numOfRecords">The num of records.</param>
        /// <returns></returns>
        public virtual IDbCommand CreateCommand(long startIndex, int numOfRecords)
        {
            lock (pLockObject)
            {
                if (pIsPermanent)
                {
                    if (pCurrentConnection == null)
                    {
                        pCurrentConnection = OpenConnection();
                    }
                    IDbCommand resultCommand = pCurrentConnection.CreateCommand();
                    // May attach null when no transaction has been started on the shared
                    // connection.
                    resultCommand.Transaction = pCurrentTransaction;
                    resultCommand.Connection = pCurrentConnection;
                    return resultCommand;
                }
                else
                {
                    IDbConnection conn = OpenNewConnection();
                    IDbCommand command = conn.CreateCommand();
                    command.Connection = conn;
                    return command;
                }
            }
            
        }


        /// <summary>
        /// Commits the specified close.
        /// </summary>
        /// <param name="close">if set to <c>true</c> [close].</param>
        /// <param name="command">The command.</param>
        public virtual void Commit(bool close, IDbCommand command)
        {
            lock (pLockObject)
            {
                try
                {
                    // The return still runs the finally block, where Close(null) returns at once.
                    if (command == null || command.Transaction == null)
                        return;
                    command.Transaction.Commit();
                    // When the caller keeps the command, a new transaction is started on the same
                    // connection so further statements stay transactional.
                    if (!close)
                        if (command.Connection != null)
                            command.Transaction = command.Connection.BeginTransaction();
                    if (pIsPermanent)
                    {
                        pCurrentTransaction = command.Transaction;
                    }
                }
                finally
                {
                    // In permanent mode Close does nothing, so the shared connection survives even
                    // with close set to true.
                    if (close)
                    {
                        Close(command);
                    }
                }
            }
            
        }

        /// <summary>
        /// Rollbacks the specified close.
        /// </summary>
        /// <param name="close">if set to <c>true</c> [close].</param>
        /// <param name="command">The command.</param>
        public virtual void Rollback(bool close, IDbCommand command)
        {
            lock (pLockObject)
            {
                try
                {
                    if (command == null || command.Transaction == null)
                        return;
                    // Same flow as Commit; any exception from the rollback reaches the caller.
                    command.Transaction.Rollback();
                    if (!close)
                        if (command.Connection != null)
                            command.Transaction = command.Connection.BeginTransaction();
                    if (pIsPermanent)
                    {
                        pCurrentTransaction = command.Transaction;
                    }
                }
                finally
                {
                    if (close)
                    {
                        Close(command);
                    }
                }
            }
        }

        /// <summary>
        /// Commits the handle.
        /// </summary>
        /// <param name="close">if set to <c>true</c> [close].</param>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public virtual bool CommitHandle(bool close, IDbCommand command)
        {
            lock (pLockObject)
            {
                try
                {
                    // Unlike Commit, failures from the commit or the restart are logged and
                    // reported as false instead of thrown.
                    if (command == null || command.Transaction == null)
                        return false;
                    command.Transaction.Commit();
                    if (!close)
                        if (command.Connection != null)
                            command.Transaction = command.Connection.BeginTransaction();
                    if (pIsPermanent)
                    {
                        pCurrentTransaction = command.Transaction;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    LogFile.StoreMessage("Aconnection Error during commit db " + ex.Message);
                    return false;
                }
                finally
                {
                    if (close)
                    {
                        Close(command);
                    }
                }
            }
            
        }

        /// <summary>
        /// Rollbacks the handle.
        /// </summary>
        /// <param name="close">if set to <c>true</c> [close].</param>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public virtual bool RollbackHandle(bool close, IDbCommand command)
        {
            lock (pLockObject)
            {
                try
                {
                    if (command == null || command.Transaction == null)
                        return false;
                    // Mirrors CommitHandle for rollback, including logging the error and closing
                    // in the finally block.
                    command.Transaction.Rollback();
                    if (!close)
                        if (command.Connection != null)
                            command.Transaction = command.Connection.BeginTransaction();
                    if (pIsPermanent)
                    {
                        pCurrentTransaction = command.Transaction;
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    LogFile.StoreMessage("Error during rollback db " + ex.Message);
                    return false;
                }
                finally
                {
                    if (close)
                    {
                        Close(command);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the connection string.
        /// </summary>
        /// <param name="sqlCeFullName">Full name of the SQL ce.</param>
        protected virtual void CreateConnectionString(string sqlCeFullName)
        {
            // A connection string passed to the constructor wins, and the file name is then
            // ignored.
            if (!String.IsNullOrEmpty(pConnectionString))
                return;
            if (String.IsNullOrEmpty(sqlCeFullName))
                throw new Exception("Server full name not init!!!");
            // For example, "db.sdf" yields "Data Source= db.sdf; Case Sensitive=true; autoshrink
            // threshold=100;".
            pConnectionString = String.Format("Data Source= {0}; Case Sensitive=true; autoshrink threshold=100;", sqlCeFullName);
        }

        public IDbDataAdapter CreateDataAdapter()
        {
            lock (pLockObject)
            {
                // Returns null until a permanent connection exists, so in non-permanent mode this
                // always yields null.
                if (pCurrentConnection == null)
                    return null;
                IDbDataAdapter result = CreateDataAdapter(pCurrentConnection);
                return result;
            }
        }

        internal void Close(IDbCommand command)
        {
            lock (pLockObject)
            {
                // Permanent connections stay open for reuse; a null command has nothing to
                // release.
                if (pIsPermanent || command == null)
                    return;
                if (command.Connection != null)
                {
                    // Closing and disposing the connection ends a non-permanent command's only
                    // link to the database.
                    command.Connection.Close();

                    command.Connection.Dispose();

                }
                command.Dispose();
            }
        }

        public virtual bool GetDbControl(string ip)
        {
            lock (syncObjectShare)
            {
                // Maps the local Ethernet address to loopback, so local calls by either form are
                // treated as the same holder.
                if (ip == NetInfo.GetEthIpAddress())
                {
                    ip = "127.0.0.1";
                }
                
                // Fails when the same IP already holds the claim, so it cannot be taken twice.
                if (ip == freeToWeight)
                {
                    return false;
                }
                else if (freeToWeight == string.Empty)
                {
                    freeToWeight = ip;
                    return true;
                }
            }
            return false;
        }

        public virtual bool ReleaseDbControl(string ip)
        {
            lock (syncObjectShare)
            {
                // Same normalisation as GetDbControl, so a release matches a claim made under
                // either address.
                if (ip == NetInfo.GetEthIpAddress())
                {
                    ip = "127.0.0.1";
                }
                // Only the current holder can release; any other IP gets false and the claim is
                // left unchanged.
                if (ip == freeToWeight)
                {
                    freeToWeight = string.Empty;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

    }

    /// <summary>
    /// SQL Server connection manager.
    /// </summary>
    internal class SqlConnectionManager : AConnectionManager
    {
        public SqlConnectionManager(string sqlCeFullName, string connectionstring, bool permanent)
            :
            base(sqlCeFullName, connectionstring, permanent)
        { }


        public override IDbConnection OpenNewConnection()
        {
            // Opened before it is returned, as the base class requires.
            IDbConnection result = new SqlConnection(pConnectionString);
            result.Open();
            return result;
        }

        public override IDbDataAdapter CreateDataAdapter(IDbConnection connection)
        {
            // The connection argument is not used; the caller must set the adapter's SelectCommand
            // before filling it.
            return new SqlDataAdapter();
        }


        /// <summary>
        /// Creates the connection string.
        /// </summary>
        /// <param name="sqlCeFullName">Full name of the SQL ce.</param>
        protected override void CreateConnectionString(string sqlCeFullName)
        {
            // Always overwrites the string from the configuration values, ignoring both the
            // constructor's connection string and the file name.
            pConnectionString = String.Format("Data Source={0}; Initial Catalog={1}; User ID={2}; Password={3}; Persist Security Info={4};",
                    DBCfgDbMgr.Configuration.param_DataSource,
                    DBCfgDbMgr.Configuration.param_InitCatalog,
                    DBCfgDbMgr.Configuration.param_UserId,
                    DBCfgDbMgr.Configuration.param_Password,
                    DBCfgDbMgr.Configuration.param_PersistentSecurityInfo.ToString());
        }
    }
}
