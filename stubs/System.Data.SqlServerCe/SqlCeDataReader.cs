// Stand-in for System.Data.SqlServerCe.SqlCeDataReader and SqlCeException over Mono.Data.Sqlite.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeDataReader : DbDataReader
    {
        private SqliteDataReader pReader;
        private SqliteCommand pCommand;

        internal SqlCeDataReader(SqliteDataReader reader, SqliteCommand command)
        {
            pReader = reader;
            pCommand = command;
        }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int Depth { get { return pReader.Depth; } }
        public override int FieldCount { get { return pReader.FieldCount; } }
        public override bool HasRows { get { return pReader.HasRows; } }
        public override bool IsClosed { get { return pReader.IsClosed; } }
        public override int RecordsAffected { get { return pReader.RecordsAffected; } }

        public override bool Read() { return SqlCeException.Run(delegate { return pReader.Read(); }); }
        /// <summary>
        /// Only Read maps engine errors to SqlCeException. Errors from NextResult and the getters
        /// in this stub surface as SqliteException, unlike the real reader, which throws
        /// SqlCeException.
        /// </summary>
        public override bool NextResult() { return pReader.NextResult(); }
        public override bool GetBoolean(int ordinal) { return pReader.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return pReader.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return pReader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return pReader.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return pReader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return pReader.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return pReader.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return pReader.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return pReader.GetDouble(ordinal); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override Type GetFieldType(int ordinal) { return pReader.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return pReader.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return pReader.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return pReader.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return pReader.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return pReader.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return pReader.GetName(ordinal); }
        public override int GetOrdinal(string name) { return pReader.GetOrdinal(name); }
        public override string GetString(int ordinal) { return pReader.GetString(ordinal); }
        public override object GetValue(int ordinal) { return pReader.GetValue(ordinal); }
        public override int GetValues(object[] values) { return pReader.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return pReader.IsDBNull(ordinal); }
        public override DataTable GetSchemaTable() { return pReader.GetSchemaTable(); }

        public override void Close()
        {
            pReader.Close();
            pCommand.Dispose();
        }
    }

    public sealed class SqlCeError
    {
        internal SqlCeError(string message)
        {
            Message = message;
        }

        /// <summary>
        /// This stub's error carries only the message. The real SqlCeError also exposes the native
        /// error number, HResult, source and error parameters.
        /// </summary>
        public string Message { get; private set; }
    }

    public sealed class SqlCeErrorCollection : IEnumerable
    {
        private List<SqlCeError> pList = new List<SqlCeError>();

        internal SqlCeErrorCollection(SqlCeError error)
        {
            pList.Add(error);
        }

        public int Count { get { return pList.Count; } }
        public SqlCeError this[int index] { get { return pList[index]; } }
        public IEnumerator GetEnumerator() { return pList.GetEnumerator(); }
    }

    /// <summary>
    /// Engine errors, carrying the SQLite message as the single SqlCeError.
    /// </summary>
    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message)
        {
            Errors = new SqlCeErrorCollection(new SqlCeError(message));
        }

        public SqlCeErrorCollection Errors { get; private set; }

        internal static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message);
            }
        }
    }
}
