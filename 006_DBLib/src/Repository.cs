using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DesignPatterns;

namespace DBLib
{
    /// <summary>
    /// Base for table repositories. Overloads without a command create one through the manager and
    /// close it in a finally. Overloads taking a command leave it open, so several calls can share
    /// one transaction. Table name, filter and order text go into the SQL as raw text, so a filter
    /// must carry its own WHERE. Example: "WHERE Id &gt; 5" gives "SELECT COUNT(*) FROM [Items]
    /// WHERE Id &gt; 5".
    /// </summary>
    public abstract class Repository<T> : IRepository<T> where T : EditableObject
    {
        #region Attributes
        protected ConnectionManger pConnectionManager;
        private bool pTableInitialized = false;
        private bool pTableInitalizing = false;
        #endregion
        #region Abstract methods
        protected abstract int CreateTable(IDbCommand command);
        protected abstract int CheckTable(IDbCommand command);
        /// <summary>
        /// Gets the name of the table used in the DB for this class.
        /// </summary>
        /// <value>The name of the table.</value>
        public abstract string TableName { get; }
        /// <summary>
        /// Creates the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public abstract int Create(T item, IDbCommand command);
        /// <summary>
        /// Updates the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public abstract int Update(T item, IDbCommand command);

        public abstract int Delete(T item, IDbCommand command);

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="sortBy">The sort by.</param>
        /// <param name="ascending">if set to <c>true</c> [ascending].</param>
        /// <param name="where">The where.</param>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public abstract int? GetPosition(T item, string sortBy, bool ascending, string where, IDbCommand command);
        /// <summary>
        /// Gets the item from the db record at the current pointer position.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        protected abstract T GetItem(IDataReader reader);
        #endregion

        #region Constructor
        public Repository(ConnectionManger manager)
        {   
            pConnectionManager = manager;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Runs once per repository instance. The initializing flag stops a nested call from
        /// CreateTable or CheckTable from starting over. If either throws, the flag stays set and
        /// later calls do nothing.
        /// </summary>
        public void InitTable(IDbCommand command)
        {
            if (!pTableInitialized && !pTableInitalizing)
            {
                pTableInitalizing = true;
                if (!InfoSchema.ExistsTable(command, TableName))
                {
                    CreateTable(command);
                }
                else
                {
                    CheckTable(command);
                }
                pTableInitialized = true;
                pTableInitalizing = false;
            }
        }
        /// <summary>
        /// Counts the specified filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public virtual int Count(string filter, IDbCommand command)
        {
            // A null command yields 0, the same as an empty table. The cast needs the scalar to be
            // a boxed int.
            if (command == null)
                return 0;
            command.CommandText = String.Format("SELECT COUNT(*) FROM [{0}] {1}", TableName, filter);
            return (int)command.ExecuteScalar();
        }
        /// <summary>
        /// Counts the specified filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        public virtual int Count(string filter)
        {
            // Close is a no-op for a permanent manager, so the shared connection survives this
            // call.
            IDbCommand command = pConnectionManager.CreateCommand();
            try
            {
                return Count(filter, command);
            }
            finally
            {
                pConnectionManager.Close(command);
            }
        }

        /// <summary>
        /// Purges the specified command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public virtual int Purge(IDbCommand command)
        {
            // Removes every row in the table and returns the number deleted.
            if (command == null)
                return 0;

            command.CommandText = String.Format("DELETE FROM [{0}]", TableName);
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Purge all the records within the table.
        /// </summary>
        public virtual int Purge()
        {
            IDbCommand command = pConnectionManager.CreateCommand();
            try
            {
                return Purge(command);
            }
            finally
            {
                pConnectionManager.Close(command);
            }
        }

        /// <summary>
        /// Updates the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public virtual int Update(T item)
        {
            // A null item returns 0 before any connection is opened.
            if (item == null)
                return 0;

            IDbCommand command = pConnectionManager.CreateCommand();
            try
            {
                return Update(item, command);
            }
            finally
            {
                pConnectionManager.Close(command);
            }
            
        }
        /// <summary>
        /// Deletes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public virtual int Delete(T item)
        {
            if (item == null)
                return 0;

            IDbCommand command = pConnectionManager.CreateCommand();
            try
            {
                return Delete(item, command);
            }
            finally
            {
                pConnectionManager.Close(command);
            }
        }
        /// <summary>
        /// Deletes from the specified list.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        public virtual int Delete(string filter)
        {
            // An empty filter returns 0 here. The command overload would instead send "DELETE FROM
            // [table]" and empty the table.
            if (string.IsNullOrEmpty(filter))
                return 0;

            IDbCommand command = pConnectionManager.CreateCommand();
            try
            {
                return Delete(filter,command);
            }
            finally
            {
                pConnectionManager.Close(command);
            }
        }
        /// <summary>
        /// Deletes from the specified list.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public virtual int Delete(string filter, IDbCommand command)
        {

            // No guard on filter: null or empty deletes all rows.
            if (command == null)
                return 0;

            command.CommandText = String.Format("DELETE FROM [{0}] {1}", TableName, filter);

            return command.ExecuteNonQuery();

        }
        /// <summary>
        /// Deltes from the specified item list.
        /// </summary>
        /// <param name="itemList">The item list.</param>
        /// <returns></returns>
        public virtual int Delete(List<T> itemList)
        {
            // Items are deleted one by one on one command. If one throws, the items before it stay
            // deleted and the running total is lost.
            if (itemList == null)
                return 0;

            IDbCommand command = pConnectionManager.CreateCommand();
            int acc = 0;
            try
            {
                foreach (T item in itemList)
                {
                    acc += Delete(item, command);
                }
            }
            finally
            {
                pConnectionManager.Close(command);
            }
            return acc;
        }

        /// <summary>
        /// Gets all the rows from the query.
        /// </summary>
        /// <param name="orderBy">The order by.</param>
        /// <param name="ascOrder">if set to <c>true</c> [asc order].</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        public virtual DataRow[] GetRows(string orderBy, bool ascOrder, string filter)
        {
            IDbCommand command = pConnectionManager.CreateCommand();
            try
            {
                return GetRows(orderBy,ascOrder,filter,command);
            }
            finally
            {
                pConnectionManager.Close(command);
            }
        }
        /// <summary>
        /// Gets all the rows from the query.
        /// </summary>
        /// <param name="orderBy">The order by.</param>
        /// <param name="ascOrder">if set to <c>true</c> [asc order].</param>
        /// <param name="filter">The filter.</param>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public virtual DataRow[] GetRows(string orderBy, bool ascOrder, string filter, IDbCommand command)
        {
            // Returns every row of the first table the adapter fills. The adapter reads through
            // the command set as SelectCommand, so it uses that command's connection.
            if (command == null)
                return null;

            IDbDataAdapter adapter = pConnectionManager.CreateDataAdapter(command.Connection);

            DataSet ds = new DataSet();

            string order = ComposeOrderBy(orderBy, ascOrder);

            command.CommandText = String.Format("SELECT * FROM [{0}] {1} {2}", TableName, filter, order);

            adapter.SelectCommand = command;

            adapter.Fill(ds);

            return ds.Tables[0].Select();
        }

        /// <summary>
        /// Composes the order by clause for the select statement.
        /// </summary>
        /// <param name="orderBy">The order by.</param>
        /// <param name="ascOrder">if set to <c>true</c> [asc order].</param>
        /// <returns></returns>
        protected string ComposeOrderBy(string orderBy, bool ascOrder)
        {
            // Qualifies a bare column with the table name. Example: TableName "Items", orderBy
            // "Date", ascOrder false gives "ORDER BY Items.Date DESC". The test is a substring
            // match, so a column such as "ItemsCount" is left unqualified. An empty orderBy gives
            // no clause.
            string order = string.Empty;
            if (!string.IsNullOrEmpty(orderBy))
            {
                if (!orderBy.Contains(TableName))
                {
                    orderBy = string.Format("{0}.{1}", TableName, orderBy);
                }
                if (ascOrder)
                    order = "ORDER BY " + orderBy + " ASC";
                else
                    order = "ORDER BY " + orderBy + " DESC";
            }
            return order;
        }

        /// <summary>
        /// Gets all the items of the table.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public List<T> ToList(IDbCommand command)
        {
            if (command == null)
                return null;

            List<T> resultList = new List<T>();
            // A remote device command pages on the device, so its range is widened to all records.
            if (command is RemoteDevice.RemoteDeviceCommand)
            {
                RemoteDevice.RemoteDeviceCommand c = command as RemoteDevice.RemoteDeviceCommand;
                c.StartIndex = 0;
                c.RecordsNumber = int.MaxValue;
            }

            command.CommandText = String.Format("SELECT * FROM [{0}]", TableName);

            using (IDataReader reader = command.ExecuteReader())
            {
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        T item = GetItem(reader);
                        resultList.Add(item);
                    }
                }
            }
            // No rows gives null, not an empty list, so callers must check for null.
            if (resultList.Count > 0)
                return resultList;
            return null;
        }

        /// <summary>
        /// Gets records in the specified range.
        /// </summary>
        /// <param name="startIndex">The start index.</param>
        /// <param name="numOfRecords">The num of records.</param>
        /// <param name="orderBy">The order by.</param>
        /// <param name="ascendingOrder">if set to <c>true</c> [ascending order].</param>
        /// <param name="filter">The filter.</param>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public List<T> ToList(long startIndex, int numOfRecords, string orderBy, bool ascendingOrder, string filter, IDbCommand command)
        {
            if (command == null)
                return null;

            // Zero means no limit. A negative count reads no rows and so returns null.
            if (numOfRecords == 0)
                numOfRecords = int.MaxValue;

            List<T> resultList = new List<T>();

            if (command is RemoteDevice.RemoteDeviceCommand)
            {
                RemoteDevice.RemoteDeviceCommand c = command as RemoteDevice.RemoteDeviceCommand;
                c.StartIndex = startIndex;
                c.RecordsNumber = numOfRecords;
            }

            string order = ComposeOrderBy(orderBy, ascendingOrder);

            command.CommandText = String.Format("SELECT * FROM [{0}] {1} {2}", TableName, filter, order);

            using (IDataReader reader = command.ExecuteReader())
            {
                if (reader != null)
                {
                    // A remote device has already applied the range, so every returned row is
                    // kept. Otherwise paging is done here by skipping rows. The choice follows the
                    // manager's connection type, not the command's type.
                    if (pConnectionManager.ConnectionType == ConnectionManger.ConnectionTypeEnum.REMOTE_DEVICE)
                    {
                        while (reader.Read())
                        {
                            T item = GetItem(reader);
                            resultList.Add(item);
                        }
                    }
                    else
                    {
                        while (reader.Read() && numOfRecords > 0)
                        {
                            // Skips the first startIndex rows, then takes numOfRecords. Example:
                            // startIndex 2 with numOfRecords 3 skips rows 0 and 1 and returns rows
                            // 2, 3 and 4. A negative startIndex acts as 0.
                            if (startIndex-- <= 0)
                            {
                                T item = GetItem(reader);
                                resultList.Add(item);
                                --numOfRecords;
                            }
                        }
                    }
                }
            }
            if (resultList.Count > 0)
                return resultList;
            return null;
        }

        /// <summary>
        /// Gets records in the specified range.
        /// </summary>
        /// <param name="startIndex">The start index.</param>
        /// <param name="numOfRecords">The num of records.</param>
        /// <param name="orderBy">The order by.</param>
        /// <param name="ascendingOrder">if set to <c>true</c> [ascending order].</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        public List<T> ToList(long startIndex, int numOfRecords, string orderBy, bool ascendingOrder, string filter)
        {

            IDbCommand command = pConnectionManager.CreateCommand();
            try
            {
                
                return ToList(startIndex, numOfRecords, orderBy, ascendingOrder, filter, command);
            }
            finally
            {
                pConnectionManager.Close(command);
            }
        }

        
        /// <summary>
        /// Returns a list of all the records in the database.
        /// </summary>
        /// <returns></returns>
        public List<T> ToList()
        {
            IDbCommand command = pConnectionManager.CreateCommand();
            try
            {
                return ToList(command);
            }
            finally
            {
                pConnectionManager.Close(command);
            }
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="fieldValue">The field value.</param>
        /// <param name="orderBy">The order by.</param>
        /// <param name="ascendingOrder">if set to <c>true</c> [ascending order].</param>
        /// <param name="filter">The filter.</param>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public int? GetPosition(string fieldName, string fieldValue, string orderBy, bool ascendingOrder, string filter, IDbCommand command)
        {
            if (command == null)
                return null;

            // Finds the zero-based index of the first row whose fieldName value, after
            // Utility.GetValue, equals fieldValue. Example: values A, B, C with fieldValue "B"
            // give 1. Returns null when nothing matches. orderBy is used as given, not qualified,
            // and must not be empty or the ORDER BY clause is incomplete.
            int? pos = null;

            List<T> resultList = new List<T>();

            if (ascendingOrder)
            {
                command.CommandText = String.Format("SELECT {0} FROM [{1}] {2} ORDER BY {3} ASC", fieldName, TableName, filter, orderBy);
            }
            else
            {
                command.CommandText = String.Format("SELECT {0} FROM [{1}] {2} ORDER BY {3} DESC", fieldName, TableName, filter, orderBy);
            }

            using (IDataReader reader = command.ExecuteReader())
            {
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        if (pos == null)
                            pos = 0;
                        else
                            pos++;
                        if (Utility.GetValue(reader[fieldName].ToString()) == fieldValue)
                            return pos;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        /// <param name="fieldValue">The field value.</param>
        /// <param name="orderBy">The order by.</param>
        /// <param name="ascendingOrder">if set to <c>true</c> [ascending order].</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        public int? GetPosition(string fieldName, string fieldValue, string orderBy, bool ascendingOrder, string filter)
        {

            IDbCommand command = pConnectionManager.CreateCommand();
            try
            {
                return GetPosition(fieldName, fieldValue, orderBy, ascendingOrder, filter, command);
            }
            finally
            {
                pConnectionManager.Close(command);
            }
        }

        public int? GetPosition(T item, string sortBy, bool ascending, string where)
        {
            IDbCommand command = pConnectionManager.CreateCommand();
            try
            {
                return GetPosition(item, sortBy, ascending, where, command);
            }
            finally
            {
                pConnectionManager.Close(command);
            }
        }

        /// <summary>
        /// Null, DBNull, empty text and unrecognised types give null. Text goes through
        /// DateTime.Parse with the current culture and throws on bad input.
        /// </summary>
        protected DateTime? GetDateTimeField(object field)
        {
            if (field == null || field == DBNull.Value)
                return null;
            else if ((field is string) && (!string.IsNullOrEmpty((string)field)))
                return DateTime.Parse((string)field);
            else if (field is DateTime?)
                return field as DateTime?;
            return null;
        }

        /// <summary>
        /// Text goes through Convert.ToInt32 and throws if not numeric. A boxed int is returned as
        /// is, and any other type, such as long, gives null.
        /// </summary>
        protected int? GetIntField(object field)
        {
            if (field != null && field != DBNull.Value && (!string.IsNullOrEmpty(Convert.ToString(field))))
            {
                if (field is string)
                    return Convert.ToInt32(field);
                else if (field is int?)
                    return field as int?;
            }
            return null;
        }

        /// <summary>
        /// Unlike the date and int readers, an unrecognised type gives 0, not null. For example, a
        /// boxed float or decimal reads as 0.
        /// </summary>
        protected double? GetDoubleField(object filed)
        {
            if (filed == null || filed == DBNull.Value)
                return null;
            else if ((filed is string) && (!string.IsNullOrEmpty((string)filed)))
                return double.Parse((string)filed);
            else if (filed is double?)
                return filed as double?;
            return 0;
        }

        /// <summary>
        /// An unrecognised type, such as a boxed double, reads as 0, not null.
        /// </summary>
        protected decimal? GetDecimalField(object filed)
        {
            if (filed == null || filed == DBNull.Value)
                return null;
            else if ((filed is string) && (!string.IsNullOrEmpty((string)filed)))
                return decimal.Parse((string)filed);
            else if (filed is decimal?)
                return filed as decimal?;
            return 0;
        }

        /// <summary>
        /// An unrecognised type reads as false, not null. bool.Parse accepts only "true" or "false"
        /// in any case, so "1" throws.
        /// </summary>
        protected bool? GetBoolField(object filed)
        {
            if (filed == null || filed == DBNull.Value)
                return null;
            else if ((filed is string) && (!string.IsNullOrEmpty((string)filed)))
                return bool.Parse((string)filed);
            else if (filed is bool?)
                return filed as bool?;
            return false;
        }

        /// <summary>
        /// A non-string value throws InvalidCastException.
        /// </summary>
        protected string GetStringField(object filed)
        {
            if (filed == null || filed == DBNull.Value)
                return null;

            return (string)filed;
        }


        #endregion



        /// <summary>
        /// Creates the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public virtual int Create(T item)
        {
            // Unlike Update and Delete, there is no null check, so a null item is passed on to the
            // derived Create.
            IDbCommand command = pConnectionManager.CreateCommand();
            try
            {
                return Create(item, command);
            }
            finally
            {
                pConnectionManager.Close(command);
            }
        }


        /// <summary>
        /// Selects the specified where.
        /// </summary>
        /// <param name="where">The where.</param>
        /// <returns></returns>
        public T Select(string where)
        {
            IDbCommand command = pConnectionManager.CreateCommand();
            try
            {
                return Select(where, command);
            }
            finally
            {
                pConnectionManager.Close(command);
            }
        }


        public T Select(string where, IDbCommand command)
        {
            if (command == null)
                return null;

            // Takes the first row of an unordered query, so among several matches the database
            // decides which one is returned. Null when none match.
            List<T> list = ToList(0, 1, string.Empty, true, where, command);

            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }
    }
}
