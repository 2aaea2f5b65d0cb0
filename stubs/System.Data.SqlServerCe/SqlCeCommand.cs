// Stand-in for System.Data.SqlServerCe.SqlCeCommand / SqlCeResultSet / SqlCeDataAdapter over Mono.Data.Sqlite.
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    [Flags]
    public enum ResultSetOptions
    {
        None = 0,
        Updatable = 1,
        Scrollable = 2,
        Sensitive = 4,
        Insensitive = 8
    }

    public sealed class SqlCeCommand : DbCommand
    {
        private const string TABLES = "(SELECT name COLLATE NOCASE AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table')";
        private const string COLUMNS = "(SELECT m.name COLLATE NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME, p.type AS DATA_TYPE, p.cid + 1 AS ORDINAL_POSITION"
            + " FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table')";
        private static readonly Regex TOP = new Regex(@"^\s*SELECT\s+TOP\s*\(?\s*(\d+)\s*\)?", RegexOptions.IgnoreCase);

        private SqlCeConnection pConnection;
        private SqlCeTransaction pTransaction;
        private SqlCeParameterCollection pParameters = new SqlCeParameterCollection();

        public SqlCeCommand() { }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            pConnection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeConnection Connection
        {
            get { return pConnection; }
            set { pConnection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return pConnection; }
            set { pConnection = (SqlCeConnection)value; }
        }

        public new SqlCeTransaction Transaction
        {
            get { return pTransaction; }
            set { pTransaction = value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return pTransaction; }
            set { pTransaction = (SqlCeTransaction)value; }
        }

        public new SqlCeParameterCollection Parameters { get { return pParameters; } }

        protected override DbParameterCollection DbParameterCollection { get { return pParameters; } }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlCeParameter();
        }

        /// <summary>
        /// An empty body in this stub; the real Prepare compiles the command on the data source
        /// ahead of execution. Here the SQL is only translated and sent to SQLite when an Execute
        /// method runs.
        /// </summary>
        public override void Prepare() { }

        public override void Cancel() { }

        /// <summary>
        /// The SQL CE text in SQLite's dialect: TOP(n) becomes LIMIT n, INFORMATION_SCHEMA views
        /// become queries of sqlite_master, and TableDirect selects the named table.
        /// </summary>
        private string translate()
        {
            if (CommandType == CommandType.TableDirect)
            {
                return "SELECT * FROM [" + CommandText + "]";
            }
            string sql = CommandText;
            Match top = TOP.Match(sql);
            if (top.Success)
            {
                sql = "SELECT" + sql.Substring(top.Length).TrimEnd(' ', ';') + " LIMIT " + top.Groups[1].Value;
            }
            sql = Regex.Replace(sql, @"INFORMATION_SCHEMA\.TABLES", TABLES, RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"INFORMATION_SCHEMA\.COLUMNS", COLUMNS, RegexOptions.IgnoreCase);
        }

        private SqliteCommand build()
        {
            SqliteCommand command = pConnection.Inner.CreateCommand();
            command.CommandText = translate();
            SqlCeTransaction transaction = pTransaction ?? pConnection.CurrentTransaction;
            if (transaction != null)
            {
                command.Transaction = transaction.Inner;
            }
            foreach (SqlCeParameter parameter in pParameters)
            {
                command.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value ?? DBNull.Value));
            }
            return command;
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand command = build())
            {
                return SqlCeException.Run(delegate { return command.ExecuteNonQuery(); });
            }
        }

        /// <summary>
        /// Integer results (COUNT) come back as Int32, as SQL CE gives them.
        /// </summary>
        public override object ExecuteScalar()
        {
            using (SqliteCommand command = build())
            {
                object result = SqlCeException.Run(delegate { return command.ExecuteScalar(); });
                if (result is long && (long)result >= int.MinValue && (long)result <= int.MaxValue)
                {
                    return (int)(long)result;
                }
                return result;
            }
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return (SqlCeDataReader)ExecuteDbDataReader(CommandBehavior.Default);
        }

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            return (SqlCeDataReader)ExecuteDbDataReader(behavior);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteCommand command = build();
            return new SqlCeDataReader(SqlCeException.Run(delegate { return command.ExecuteReader(behavior); }), command);
        }

        /// <summary>
        /// Only inserts are supported: the result set writes records by column ordinal.
        /// </summary>
        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            // The options argument is ignored in this stub. The real ExecuteResultSet returns a
            // result set that can also be read, scrolled and, with Updatable, updated in place.
            List<string> columns = new List<string>();
            using (SqliteCommand command = pConnection.Inner.CreateCommand())
            {
                command.CommandText = "SELECT name FROM pragma_table_info(@table) ORDER BY cid";
                command.Parameters.Add(new SqliteParameter("@table", CommandText));
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        columns.Add(reader.GetString(0));
                    }
                }
            }
            if (columns.Count == 0)
            {
                throw new SqlCeException("The specified table does not exist. [ " + CommandText + " ]");
            }

            SqlCeCommand insert = new SqlCeCommand(null, pConnection);
            insert.Transaction = pTransaction;
            string[] names = new string[columns.Count];
            for (int i = 0; i < columns.Count; i++)
            {
                names[i] = "@p" + i;
                insert.Parameters.Add(new SqlCeParameter(names[i], null));
            }
            insert.CommandText = string.Format("INSERT INTO [{0}] ([{1}]) VALUES ({2})", CommandText, string.Join("], [", columns.ToArray()), string.Join(", ", names));
            return new SqlCeResultSet(insert);
        }
    }

    public sealed class SqlCeResultSet : IDisposable
    {
        private SqlCeCommand pInsert;

        internal SqlCeResultSet(SqlCeCommand insert)
        {
            pInsert = insert;
        }

        public SqlCeUpdatableRecord CreateRecord()
        {
            return new SqlCeUpdatableRecord(pInsert.Parameters.Count);
        }

        public void Insert(SqlCeUpdatableRecord record)
        {
            for (int i = 0; i < record.Values.Length; i++)
            {
                pInsert.Parameters[i].Value = record.Values[i];
            }
            pInsert.ExecuteNonQuery();
        }

        public void Dispose()
        {
            pInsert.Dispose();
        }
    }

    public sealed class SqlCeUpdatableRecord
    {
        internal object[] Values;

        internal SqlCeUpdatableRecord(int fieldCount)
        {
            Values = new object[fieldCount];
        }

        public void SetValue(int ordinal, object value)
        {
            Values[ordinal] = value;
        }
    }

    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter() { }

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
