/*
 * Moves rows of the Fieldbus table in a SQL Server Compact database to and from Fieldbus objects.
 * Every read runs a SELECT and passes each row to createItem, which turns database nulls into C#
 * nulls. Every write binds each property as a typed parameter and sends a C# null as DBNull.
 * Instance is the key that deletes and updates match on. Every command comes from
 * EntityBase.CreateCommand with the Transaction property, so that property must be set before any
 * call meant to run under it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
    /// <summary>
    /// Implements the same operations for both interfaces, so callers through either one get
    /// identical SQL and identical null conventions.
    /// </summary>
    public class FieldbusRepository: IFieldbusRepository, IRepository<Fieldbus>
    {
        /// <summary>
        /// Each method hands this to EntityBase.CreateCommand when it builds its command, and it is
        /// never changed here, so the value set by the caller applies to every later call until it
        /// is replaced.
        /// </summary>
        public SqlCeTransaction Transaction { get; set; }

        /// <summary>
        /// Builds one Fieldbus from the reader's current row, so the caller must already have
        /// called Read and got true. Null checks use column ordinals 0 to 9 while values are read
        /// by column name, so the table's physical column order must match this list. Reordering
        /// the table's columns would test the wrong column for DBNull.
        /// </summary>
        private static Fieldbus createItem(IDataReader reader)
        {
            Fieldbus newItem = new Fieldbus();
            newItem.Instance = reader.IsDBNull(0) ? null : reader["Instance"] as String;
            newItem.param_Scale = reader.IsDBNull(1) ? null : reader["param_Scale"] as String;
            // The nullable casts unbox directly, so param_Sleep must be stored as an int and the
            // two flags (column 22 and column 26) as bit; any other stored type throws
            // InvalidCastException rather than giving null.
            newItem.param_Sleep = (reader.IsDBNull(2) ? null : (Int32?)reader["param_Sleep"]);
            newItem.param_StringName = reader.IsDBNull(3) ? null : reader["param_StringName"] as String;
            newItem.param_Protocol = reader.IsDBNull(4) ? null : reader["param_Protocol"] as String;
            newItem.param_Checksum = (reader.IsDBNull(5) ? null : (Boolean?)reader["param_Checksum"]);
            newItem.param_DecimalSeparator = reader.IsDBNull(6) ? null : reader["param_DecimalSeparator"] as String;
            newItem.param_DevName = reader.IsDBNull(7) ? null : reader["param_DevName"] as String;
            newItem.param_TimeoutBrametro = reader.IsDBNull(8) ? null : reader["param_TimeoutBrametro"] as String;
            newItem.param_CheckStableWeight = (reader.IsDBNull(9) ? null : (Boolean?)reader["param_CheckStableWeight"]);
            return newItem;
        }

        #region ToList,ToArray
        /// <summary>
        /// Loads every row in storage order, since there is no ORDER BY.
        /// </summary>
        public List<Fieldbus> ToList()
        {
            List<Fieldbus> list = new List<Fieldbus>();

            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
                // SELECT * depends on the table's column order, which createItem also relies on
                // for its ordinal null checks.
                command.CommandText = @"SELECT * FROM Fieldbus";

                using (SqlCeDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(createItem(reader));
                    }
                }
            }

            // An empty table gives null, not an empty list, so callers must null-check before
            // using Count or enumerating.
            return (list.Count > 0 ? list : null);
        }

        /// <summary>
        /// Passes on ToList's null, so an empty table also gives a null array.
        /// </summary>
        public Fieldbus[] ToArray()
        {
            List<Fieldbus> list = ToList();
            return list != null ? list.ToArray() : null;
        }
        #endregion
        #region ToList(),ToArray(int count)
        /// <summary>
        /// Same as ToList but with at most count rows and no ORDER BY, so which rows come back is
        /// not fixed.
        /// </summary>
        public List<Fieldbus> ToList(int count)
        {
            List<Fieldbus> list = new List<Fieldbus>();

            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
                // The count is an int formatted into the text, so only digits reach the SQL; count
                // 5 gives "SELECT TOP(5) * FROM Fieldbus", and count 0 matches nothing, so the
                // method returns null.
                command.CommandText = string.Format(@"SELECT TOP({0}) * FROM Fieldbus", count);

                using (SqlCeDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(createItem(reader));
                    }
                }
            }

            // As in ToList, no rows gives null rather than an empty list.
            return (list.Count > 0 ? list : null);
        }

        public Fieldbus[] ToArray(int count)
        {
            List<Fieldbus> list = ToList(count);
            return list != null ? list.ToArray() : null;
        }
        #endregion 

        #region SelectBy{PropertyName}
        /// <summary>
        /// Returns the first matching row, or null when none matches. Duplicate Instance values are
        /// not rejected here, and with no ORDER BY any one of them may be the one returned.
        /// </summary>
        public Fieldbus SelectByInstance(String Instance)
        {
            Fieldbus newItem = null;

            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
                // A null argument switches to IS NULL because "Instance = NULL" is never true in
                // SQL, so the parameterised query could not find rows whose Instance is null.
                if (Instance !=null)
                {
                    command.CommandText = @"SELECT * FROM Fieldbus WHERE Instance=@Instance";
                    command.Parameters.Add("@Instance", System.Data.SqlDbType.NVarChar);
                    command.Parameters["@Instance"].Value = Instance ?? (object)DBNull.Value;
                }
                else
                    command.CommandText = @"SELECT * FROM Fieldbus WHERE Instance IS NULL";

                using (SqlCeDataReader reader = command.ExecuteReader())
                {
                    // Only one Read is made, so any further matching rows are ignored and the
                    // reader is closed at the end of the using block.
                    if (reader.Read())
                    {
                        newItem = createItem(reader);
                    }
                }
            }

            return newItem;
        }

        /// <summary>
        /// Looks up by param_DevName with the same rules as SelectByInstance: a null argument
        /// searches for IS NULL, the first row wins, and null comes back when nothing matches.
        /// </summary>
        public Fieldbus SelectByDevName(String DevName)
        {
            Fieldbus newItem = null;

            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
                if (DevName !=null)
                {
                    command.CommandText = @"SELECT * FROM Fieldbus WHERE param_DevName=@param_DevName";
                    command.Parameters.Add("@param_DevName", System.Data.SqlDbType.NVarChar);
                    command.Parameters["@param_DevName"].Value = DevName ?? (object)DBNull.Value;
                }
                else
                    command.CommandText = @"SELECT * FROM Fieldbus WHERE param_DevName IS NULL";

                using (SqlCeDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        newItem = createItem(reader);
                    }
                }
            }

            return newItem;
        }

        #endregion 

        #region Create
        /// <summary>
        /// Copies each property into the scalar overload, so the item must not be null or a
        /// NullReferenceException is thrown before any SQL runs.
        /// </summary>
        public void Create(Fieldbus item)
        {
            Create(
                item.Instance,
                item.param_Scale,
                item.param_Sleep,
                item.param_StringName,
                item.param_Protocol,
                item.param_Checksum,
                item.param_DecimalSeparator,
                item.param_DevName,
                item.param_TimeoutBrametro,
                item.param_CheckStableWeight
            );
        }

        /// <summary>
        /// Inserts one row. Nothing checks for an existing Instance, so any duplicate rule comes
        /// from the table's own constraints, and a violation surfaces as an exception from
        /// ExecuteNonQuery.
        /// </summary>
        public void Create(String Instance, String param_Scale, Int32? param_Sleep, String param_StringName, String param_Protocol, Boolean? param_Checksum, String param_DecimalSeparator, String param_DevName, String param_TimeoutBrametro, Boolean? param_CheckStableWeight)
        {
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {

                // The column list names every column explicitly, so this insert, unlike the bulk
                // insert, does not depend on the table's physical column order.
                command.CommandText = @"INSERT INTO [Fieldbus] (Instance, param_Scale, param_Sleep, param_StringName, param_Protocol, param_Checksum, param_DecimalSeparator, param_DevName, param_TimeoutBrametro, param_CheckStableWeight)  VALUES (@Instance, @param_Scale, @param_Sleep, @param_StringName, @param_Protocol, @param_Checksum, @param_DecimalSeparator, @param_DevName, @param_TimeoutBrametro, @param_CheckStableWeight)";

                command.Parameters.Add("@Instance", System.Data.SqlDbType.NVarChar);
				command.Parameters["@Instance"].Value = Instance ?? (object)DBNull.Value;
                command.Parameters.Add("@param_Scale", System.Data.SqlDbType.NVarChar);
				command.Parameters["@param_Scale"].Value = param_Scale ?? (object)DBNull.Value;
                command.Parameters.Add("@param_Sleep", System.Data.SqlDbType.Int);
				// HasValue decides between the boxed int and DBNull; the same pattern keeps the
				// nullable bool parameters below from ever binding an empty Nullable.
				command.Parameters["@param_Sleep"].Value = param_Sleep.HasValue ? (object)param_Sleep : DBNull.Value;
                command.Parameters.Add("@param_StringName", System.Data.SqlDbType.NVarChar);
				command.Parameters["@param_StringName"].Value = param_StringName ?? (object)DBNull.Value;
                command.Parameters.Add("@param_Protocol", System.Data.SqlDbType.NVarChar);
				command.Parameters["@param_Protocol"].Value = param_Protocol ?? (object)DBNull.Value;
                command.Parameters.Add("@param_Checksum", System.Data.SqlDbType.Bit);
				command.Parameters["@param_Checksum"].Value = param_Checksum.HasValue ? (object)param_Checksum : DBNull.Value;
                command.Parameters.Add("@param_DecimalSeparator", System.Data.SqlDbType.NVarChar);
				command.Parameters["@param_DecimalSeparator"].Value = param_DecimalSeparator ?? (object)DBNull.Value;
                command.Parameters.Add("@param_DevName", System.Data.SqlDbType.NVarChar);
				command.Parameters["@param_DevName"].Value = param_DevName ?? (object)DBNull.Value;
                command.Parameters.Add("@param_TimeoutBrametro", System.Data.SqlDbType.NVarChar);
				command.Parameters["@param_TimeoutBrametro"].Value = param_TimeoutBrametro ?? (object)DBNull.Value;
                command.Parameters.Add("@param_CheckStableWeight", System.Data.SqlDbType.Bit);
				command.Parameters["@param_CheckStableWeight"].Value = param_CheckStableWeight.HasValue ? (object)param_CheckStableWeight : DBNull.Value;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Bulk insert that skips SQL text entirely, writing through an updatable cursor on the
        /// table. This is usually faster than running one INSERT per item.
        /// </summary>
        public void Create(IEnumerable<Fieldbus> items)
        {
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
                // TableDirect makes CommandText a table name rather than a query, so the result
                // set is the whole Fieldbus table opened for writing.
                command.CommandType = CommandType.TableDirect;
                command.CommandText = "Fieldbus";

                // Updatable is required; without it CreateRecord and Insert would fail on a
                // read-only result set.
                using (SqlCeResultSet recordSet = command.ExecuteResultSet(
                    ResultSetOptions.Updatable))
                {
                    // One record buffer is created and reused for every item, with its values
                    // overwritten on each pass before Insert adds it as a new row.
                    SqlCeUpdatableRecord record = recordSet.CreateRecord();

                    // Values are set by ordinal 0 to 9, so this order must match the table's
                    // physical column order exactly, just as createItem's reads do.
                    foreach(Fieldbus item in items)
                    {
                        record.SetValue(0, item.Instance);
                        record.SetValue(1, item.param_Scale);
                        record.SetValue(2, item.param_Sleep);
                        record.SetValue(3, item.param_StringName);
                        record.SetValue(4, item.param_Protocol);
                        record.SetValue(5, item.param_Checksum);
                        record.SetValue(6, item.param_DecimalSeparator);
                        record.SetValue(7, item.param_DevName);
                        record.SetValue(8, item.param_TimeoutBrametro);
                        record.SetValue(9, item.param_CheckStableWeight);

                        // Each Insert writes a row straight away; an exception part way through
                        // the sequence leaves the earlier rows inserted unless an enclosing
                        // Transaction is rolled back.
                        recordSet.Insert(record);
                    }
                }
            }
        }
        #endregion 

        #region Delete
        /// <summary>
        /// Deletes by Instance only, ignoring every other property. A null Instance is bound as
        /// DBNull, and "= NULL" matches nothing, so such an item deletes no rows.
        /// </summary>
        public void Delete(Fieldbus item)
        {
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
                command.CommandText = @"DELETE FROM [Fieldbus] WHERE Instance = @Instance";
                command.Parameters.Add("@Instance", System.Data.SqlDbType.NVarChar);
				command.Parameters["@Instance"].Value = item.Instance ?? (object)DBNull.Value;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes a sequence of items with one command, changing only the Instance value between
        /// executions.
        /// </summary>
        public void Delete(IEnumerable<Fieldbus> items)
        {
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
                command.CommandText = @"DELETE FROM [Fieldbus] WHERE Instance = @Instance";
                command.Parameters.Add("@Instance", System.Data.SqlDbType.NVarChar);
				// Prepare is called once, before the loop, so the parsed statement is reused for
				// each item instead of being parsed again on every execution.
				command.Prepare();

                foreach (Fieldbus item in items)
				{
					command.Parameters["@Instance"].Value = item.Instance ?? (object)DBNull.Value;
					command.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Returns the number of rows removed: 0 when nothing matched, and also for a null
        /// argument, since "= NULL" never matches.
        /// </summary>
        public Int32 DeleteByInstance(String Instance)
        {
            Int32 retval;
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
                command.CommandText = @"DELETE FROM [Fieldbus] WHERE Instance=@Instance";
                command.Parameters.Add("@Instance", System.Data.SqlDbType.NVarChar);
				command.Parameters["@Instance"].Value = Instance ?? (object)DBNull.Value;
                // ExecuteNonQuery returns the affected row count, which becomes the method's
                // result.
                retval = command.ExecuteNonQuery();
            }
            return retval;
        }
        /// <summary>
        /// Empties the table and returns how many rows were removed; an empty table gives 0.
        /// </summary>
        public Int32 Purge()
        {
            Int32 retval;
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
                command.CommandText = @"DELETE FROM [Fieldbus]";
                retval = command.ExecuteNonQuery();
            }
            return retval;
        }
        #endregion 

        #region Update
        /// <summary>
        /// Writes every non-key property of the row whose Instance equals item.Instance. If nothing
        /// matches, or Instance is null, no row changes and no error is raised.
        /// </summary>
        public void Update(Fieldbus item)
        {
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {

				// Instance appears only in the WHERE clause, so an update can never change a row's
				// key; to change a key, delete the row and create it again.
				command.CommandText = @"UPDATE [Fieldbus] SET param_Scale = @param_Scale, param_Sleep = @param_Sleep, param_StringName = @param_StringName, param_Protocol = @param_Protocol, param_Checksum = @param_Checksum, param_DecimalSeparator = @param_DecimalSeparator, param_DevName = @param_DevName, param_TimeoutBrametro = @param_TimeoutBrametro, param_CheckStableWeight = @param_CheckStableWeight WHERE Instance = @Instance";
                command.Parameters.Add("@Instance", System.Data.SqlDbType.NVarChar);
				command.Parameters["@Instance"].Value = item.Instance ?? (object)DBNull.Value;
                command.Parameters.Add("@param_Scale", System.Data.SqlDbType.NVarChar);
				command.Parameters["@param_Scale"].Value = item.param_Scale ?? (object)DBNull.Value;
                command.Parameters.Add("@param_Sleep", System.Data.SqlDbType.Int);
				command.Parameters["@param_Sleep"].Value = item.param_Sleep.HasValue ? (object)item.param_Sleep : DBNull.Value;
                command.Parameters.Add("@param_StringName", System.Data.SqlDbType.NVarChar);
				command.Parameters["@param_StringName"].Value = item.param_StringName ?? (object)DBNull.Value;
                command.Parameters.Add("@param_Protocol", System.Data.SqlDbType.NVarChar);
				command.Parameters["@param_Protocol"].Value = item.param_Protocol ?? (object)DBNull.Value;
                command.Parameters.Add("@param_Checksum", System.Data.SqlDbType.Bit);
				command.Parameters["@param_Checksum"].Value = item.param_Checksum.HasValue ? (object)item.param_Checksum : DBNull.Value;
                command.Parameters.Add("@param_DecimalSeparator", System.Data.SqlDbType.NVarChar);
				command.Parameters["@param_DecimalSeparator"].Value = item.param_DecimalSeparator ?? (object)DBNull.Value;
                command.Parameters.Add("@param_DevName", System.Data.SqlDbType.NVarChar);
				command.Parameters["@param_DevName"].Value = item.param_DevName ?? (object)DBNull.Value;
                command.Parameters.Add("@param_TimeoutBrametro", System.Data.SqlDbType.NVarChar);
				command.Parameters["@param_TimeoutBrametro"].Value = item.param_TimeoutBrametro ?? (object)DBNull.Value;
                command.Parameters.Add("@param_CheckStableWeight", System.Data.SqlDbType.Bit);
				command.Parameters["@param_CheckStableWeight"].Value = item.param_CheckStableWeight.HasValue ? (object)item.param_CheckStableWeight : DBNull.Value;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Bulk update. The ten parameters are declared once without values and then filled in for
        /// each item, each item needing its own execution.
        /// </summary>
        public void Update(IEnumerable<Fieldbus> items)
        {
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
				command.CommandText = @"UPDATE [Fieldbus] SET param_Scale = @param_Scale, param_Sleep = @param_Sleep, param_StringName = @param_StringName, param_Protocol = @param_Protocol, param_Checksum = @param_Checksum, param_DecimalSeparator = @param_DecimalSeparator, param_DevName = @param_DevName, param_TimeoutBrametro = @param_TimeoutBrametro, param_CheckStableWeight = @param_CheckStableWeight WHERE Instance = @Instance";
                command.Parameters.Add("@Instance", System.Data.SqlDbType.NVarChar);
                command.Parameters.Add("@param_Scale", System.Data.SqlDbType.NVarChar);
                command.Parameters.Add("@param_Sleep", System.Data.SqlDbType.Int);
                command.Parameters.Add("@param_StringName", System.Data.SqlDbType.NVarChar);
                command.Parameters.Add("@param_Protocol", System.Data.SqlDbType.NVarChar);
                command.Parameters.Add("@param_Checksum", System.Data.SqlDbType.Bit);
                command.Parameters.Add("@param_DecimalSeparator", System.Data.SqlDbType.NVarChar);
                command.Parameters.Add("@param_DevName", System.Data.SqlDbType.NVarChar);
                command.Parameters.Add("@param_TimeoutBrametro", System.Data.SqlDbType.NVarChar);
                command.Parameters.Add("@param_CheckStableWeight", System.Data.SqlDbType.Bit);
				// Prepare comes after all parameters are added and before any values are set, so
				// the statement is compiled once for the whole loop.
				command.Prepare();

                // Every parameter is reassigned on each pass, so no value from an earlier item can
                // carry over into a later one.
                foreach (Fieldbus item in items)
				{
					command.Parameters["@Instance"].Value = item.Instance ?? (object)DBNull.Value;
					command.Parameters["@param_Scale"].Value = item.param_Scale ?? (object)DBNull.Value;
					command.Parameters["@param_Sleep"].Value = item.param_Sleep.HasValue ? (object)item.param_Sleep : DBNull.Value;
					command.Parameters["@param_StringName"].Value = item.param_StringName ?? (object)DBNull.Value;
					command.Parameters["@param_Protocol"].Value = item.param_Protocol ?? (object)DBNull.Value;
					command.Parameters["@param_Checksum"].Value = item.param_Checksum.HasValue ? (object)item.param_Checksum : DBNull.Value;
					command.Parameters["@param_DecimalSeparator"].Value = item.param_DecimalSeparator ?? (object)DBNull.Value;
					command.Parameters["@param_DevName"].Value = item.param_DevName ?? (object)DBNull.Value;
					command.Parameters["@param_TimeoutBrametro"].Value = item.param_TimeoutBrametro ?? (object)DBNull.Value;
					command.Parameters["@param_CheckStableWeight"].Value = item.param_CheckStableWeight.HasValue ? (object)item.param_CheckStableWeight : DBNull.Value;
					command.ExecuteNonQuery();
                }
            }
        }
        #endregion 
        /// <summary>
        /// Counts rows on the server instead of loading them, and unlike ToList gives 0 rather than
        /// null for an empty table.
        /// </summary>
        public Int32 Count()
        {
            Object result;
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
                command.CommandText = @"SELECT COUNT(*) FROM Fieldbus";
                result = command.ExecuteScalar(); 
            }
            // The cast unboxes the scalar, which requires COUNT(*) to come back as an Int32; the
            // command is already disposed here, but the value was read before that.
            return (Int32)result;
        }
    }
}
