/*
 * Reads and writes rows of the Serial table in a SQL Server Compact database, turning each row
 * into a Serial object and back. Every method builds its command through EntityBase.CreateCommand
 * with the shared Transaction property, so setting that property before a series of calls puts all
 * of them in the same transaction. Reads go through createItem, which maps columns 0 to 11 onto
 * the twelve Serial properties. Writes come in single-item and batch forms: the batch forms
 * prepare one command, or open one updatable result set, and reuse it for each item. Rows are
 * matched by the Instance column for select, delete and update.
 */
namespace TransmissionManager.DBStore.PluginTransmissionManager
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;

    /// <summary>
    /// Repository for Serial rows that satisfies both the Serial-specific interface and the generic
    /// repository interface. It holds no cache: each call runs its own command against the database
    /// and disposes it before returning.
    /// </summary>
    public class SerialRepository : ISerialRepository, IRepository<Serial>
    {
        #region Public properties

        /// <summary>
        /// Passed to EntityBase.CreateCommand by every method, so commands run inside this
        /// transaction when it is set. Changing it between calls changes which transaction later
        /// calls use.
        /// </summary>
        public SqlCeTransaction Transaction { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Builds a Serial from the reader's current row. The DBNull checks use column ordinals 0
        /// to 11, but the values are read by column name, so the table's column order must match
        /// this list for the checks to test the same column that is read. For example, a null in
        /// column 3 makes param_Sleep null; otherwise the boxed value is cast to Int32?.
        /// </summary>
        private static Serial createItem(IDataReader reader)
        {
            Serial item = new Serial();
            item.Instance = reader.IsDBNull(0) ? null : reader["Instance"] as string;
            item.param_Scale = reader.IsDBNull(1) ? null : reader["param_Scale"] as string;
            item.param_Port = reader.IsDBNull(2) ? null : reader["param_Port"] as string;
            // The cast unboxes the column value directly, so the column must hold an int for this
            // to succeed; the bit columns at 6 and 9 likewise need a bool.
            item.param_Sleep = (Int32?)(reader.IsDBNull(3) ? null : reader["param_Sleep"]);
            item.param_StringName = reader.IsDBNull(4) ? null : reader["param_StringName"] as string;
            item.param_Protocol = reader.IsDBNull(5) ? null : reader["param_Protocol"] as string;
            item.param_Checksum = (Boolean?)(reader.IsDBNull(6) ? null : reader["param_Checksum"]);
            item.param_DecimalSeparator = reader.IsDBNull(7) ? null : reader["param_DecimalSeparator"] as string;
            item.param_TimeoutBrametro = reader.IsDBNull(8) ? null : reader["param_TimeoutBrametro"] as string;
            item.param_CheckStableWeight = (Boolean?)(reader.IsDBNull(9) ? null : reader["param_CheckStableWeight"]);
            item.param_InputTelecontr = reader.IsDBNull(10) ? null : reader["param_InputTelecontr"] as string;
            item.param_XI10_response = reader.IsDBNull(11) ? null : reader["param_XI10_response"] as string;
            return item;
        }

        /// <summary>
        /// Reads every Serial row in the order the database returns them.
        /// </summary>
        public List<Serial> ToList()
        {
            List<Serial> result = new List<Serial>();
            using (SqlCeCommand cmd = EntityBase.CreateCommand(Transaction))
            {
                cmd.CommandText = @"SELECT * FROM Serial";
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(createItem(reader));
                    }
                }
            }
            // An empty table gives null rather than an empty list, so callers must check for null
            // before using the result.
            if (result.Count <= 0) return null;
            return result;
        }

        /// <summary>
        /// Wraps ToList, so an empty table also gives null here instead of an empty array.
        /// </summary>
        public Serial[] ToArray()
        {
            List<Serial> list = this.ToList();
            if (list == null) return null;
            return list.ToArray();
        }

        /// <summary>
        /// Same as ToList but limited to the first count rows the database returns.
        /// </summary>
        public List<Serial> ToList(int count)
        {
            List<Serial> result = new List<Serial>();
            using (SqlCeCommand cmd = EntityBase.CreateCommand(Transaction))
            {
                // The count is formatted straight into the SQL text as TOP(n); with count 3 the
                // query reads SELECT TOP(3) * FROM Serial. A count of 0 returns no rows, so the
                // method returns null.
                cmd.CommandText = String.Format(@"SELECT TOP({0}) * FROM Serial", count);
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(createItem(reader));
                    }
                }
            }
            // As in ToList, no rows gives null, not an empty list.
            if (result.Count <= 0) return null;
            return result;
        }

        /// <summary>
        /// Wraps ToList(count); null from it passes through unchanged.
        /// </summary>
        public Serial[] ToArray(int count)
        {
            List<Serial> list = this.ToList(count);
            if (list == null) return null;
            return list.ToArray();
        }


        /// <summary>
        /// Returns the first row whose Instance equals the argument, or null when none matches.
        /// Only the first row is read even if several match.
        /// </summary>
        public Serial SelectByInstance(string Instance)
        {
            Serial result = null;
            using (SqlCeCommand cmd = EntityBase.CreateCommand(Transaction))
            {
                // A null argument takes the IS NULL branch, because comparing a column with NULL
                // using = matches no row in SQL.
                if (Instance != null)
                {
                    cmd.CommandText = @"SELECT * FROM Serial WHERE Instance=@Instance";
                    cmd.Parameters.Add("@Instance", SqlDbType.NVarChar);
                    // Inside this branch Instance is never null, so the DBNull choice here is
                    // never taken.
                    cmd.Parameters["@Instance"].Value = (Instance == null) ? DBNull.Value : (object)Instance;
                }
                else
                {
                    cmd.CommandText = @"SELECT * FROM Serial WHERE Instance IS NULL";
                }
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        result = createItem(reader);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Looks up the first row by the param_Port column with the same null handling as
        /// SelectByInstance, returning null when nothing matches. Only one row is returned even
        /// when several share the port.
        /// </summary>
        public Serial SelectByPort(string Port)
        {
            Serial result = null;
            using (SqlCeCommand cmd = EntityBase.CreateCommand(Transaction))
            {
                // A null port needs IS NULL, since = NULL would match nothing.
                if (Port != null)
                {
                    cmd.CommandText = @"SELECT * FROM Serial WHERE param_Port=@Port";
                    cmd.Parameters.Add("@Port", SqlDbType.NVarChar);
                    cmd.Parameters["@Port"].Value = (Port == null) ? DBNull.Value : (object)Port;
                }
                else
                {
                    cmd.CommandText = @"SELECT * FROM Serial WHERE param_Port IS NULL";
                }
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        result = createItem(reader);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Unpacks the item into the field-by-field Create so the same length checks apply; a null
        /// item throws a NullReferenceException when its properties are read.
        /// </summary>
        public void Create(Serial item)
        {
            this.Create(item.Instance,item.param_Scale,item.param_Port,item.param_Sleep,item.param_StringName,item.param_Protocol,item.param_Checksum,item.param_DecimalSeparator,item.param_TimeoutBrametro,item.param_CheckStableWeight,item.param_InputTelecontr,item.param_XI10_response);
        }

        /// <summary>
        /// Inserts one row after checking string lengths. Each check throws ArgumentException
        /// before any command is created, so an oversized value leaves the table unchanged; for
        /// example, a param_Port of "COM123" has length 6, exceeds the limit of 5 and throws. Null
        /// strings skip the checks and are stored as NULL. Instance has no length check here.
        /// </summary>
        public void Create(string Instance,string param_Scale,string param_Port,Int32? param_Sleep,string param_StringName,string param_Protocol,Boolean? param_Checksum,string param_DecimalSeparator,string param_TimeoutBrametro,Boolean? param_CheckStableWeight,string param_InputTelecontr,string param_XI10_response)
        {
            if (param_Scale != null && param_Scale.Length > 15) throw new ArgumentException("Max length for param_Scale is 15");
            if (param_Port != null && param_Port.Length > 5) throw new ArgumentException("Max length for param_Port is 5");
            if (param_StringName != null && param_StringName.Length > 50) throw new ArgumentException("Max length for param_StringName is 50");
            if (param_Protocol != null && param_Protocol.Length > 50) throw new ArgumentException("Max length for param_Protocol is 50");
            if (param_DecimalSeparator != null && param_DecimalSeparator.Length > 10) throw new ArgumentException("Max length for param_DecimalSeparator is 10");
            if (param_TimeoutBrametro != null && param_TimeoutBrametro.Length > 6) throw new ArgumentException("Max length for param_TimeoutBrametro is 6");
            if (param_InputTelecontr != null && param_InputTelecontr.Length > 10) throw new ArgumentException("Max length for param_InputTelecontr is 10");
            if (param_XI10_response != null && param_XI10_response.Length > 50) throw new ArgumentException("Max length for param_XI10_response is 50");
            using (SqlCeCommand cmd = EntityBase.CreateCommand(Transaction))
            {
                cmd.CommandText = @"INSERT INTO [Serial] (Instance, param_Scale, param_Port, param_Sleep, param_StringName, param_Protocol, param_Checksum, param_DecimalSeparator, param_TimeoutBrametro, param_CheckStableWeight, param_InputTelecontr, param_XI10_response)  VALUES (@Instance, @param_Scale, @param_Port, @param_Sleep, @param_StringName, @param_Protocol, @param_Checksum, @param_DecimalSeparator, @param_TimeoutBrametro, @param_CheckStableWeight, @param_InputTelecontr, @param_XI10_response)";
                cmd.Parameters.Add("@Instance", SqlDbType.NVarChar);
                // Each null argument becomes DBNull.Value because a parameter with a null Value is
                // not sent as SQL NULL; the cast to object lets both branches of the conditional
                // share one type.
                cmd.Parameters["@Instance"].Value = (Instance == null) ? DBNull.Value : (object)Instance;
                cmd.Parameters.Add("@param_Scale", SqlDbType.NVarChar);
                cmd.Parameters["@param_Scale"].Value = (param_Scale == null) ? DBNull.Value : (object)param_Scale;
                cmd.Parameters.Add("@param_Port", SqlDbType.NVarChar);
                cmd.Parameters["@param_Port"].Value = (param_Port == null) ? DBNull.Value : (object)param_Port;
                cmd.Parameters.Add("@param_Sleep", SqlDbType.Int);
                cmd.Parameters["@param_Sleep"].Value = (param_Sleep == null) ? DBNull.Value : (object)param_Sleep;
                cmd.Parameters.Add("@param_StringName", SqlDbType.NVarChar);
                cmd.Parameters["@param_StringName"].Value = (param_StringName == null) ? DBNull.Value : (object)param_StringName;
                cmd.Parameters.Add("@param_Protocol", SqlDbType.NVarChar);
                cmd.Parameters["@param_Protocol"].Value = (param_Protocol == null) ? DBNull.Value : (object)param_Protocol;
                cmd.Parameters.Add("@param_Checksum", SqlDbType.Bit);
                cmd.Parameters["@param_Checksum"].Value = (param_Checksum == null) ? DBNull.Value : (object)param_Checksum;
                cmd.Parameters.Add("@param_DecimalSeparator", SqlDbType.NVarChar);
                cmd.Parameters["@param_DecimalSeparator"].Value = (param_DecimalSeparator == null) ? DBNull.Value : (object)param_DecimalSeparator;
                cmd.Parameters.Add("@param_TimeoutBrametro", SqlDbType.NVarChar);
                cmd.Parameters["@param_TimeoutBrametro"].Value = (param_TimeoutBrametro == null) ? DBNull.Value : (object)param_TimeoutBrametro;
                cmd.Parameters.Add("@param_CheckStableWeight", SqlDbType.Bit);
                cmd.Parameters["@param_CheckStableWeight"].Value = (param_CheckStableWeight == null) ? DBNull.Value : (object)param_CheckStableWeight;
                cmd.Parameters.Add("@param_InputTelecontr", SqlDbType.NVarChar);
                cmd.Parameters["@param_InputTelecontr"].Value = (param_InputTelecontr == null) ? DBNull.Value : (object)param_InputTelecontr;
                cmd.Parameters.Add("@param_XI10_response", SqlDbType.NVarChar);
                cmd.Parameters["@param_XI10_response"].Value = (param_XI10_response == null) ? DBNull.Value : (object)param_XI10_response;

                // Runs the single INSERT; a failure from the database, such as a duplicate key,
                // surfaces as an exception from this call.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Bulk insert that opens the table directly as an updatable result set instead of issuing
        /// INSERT statements. It skips the length checks done by the field-by-field Create, so
        /// oversized values are only stopped by the database. An empty sequence inserts nothing.
        /// </summary>
        public void Create(IEnumerable<Serial> items)
        {
            using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
            {
                // TableDirect makes CommandText a table name rather than SQL, so the result set
                // covers the Serial table itself.
                command.CommandType = CommandType.TableDirect;
                command.CommandText = "Serial";
                using (SqlCeResultSet rs = command.ExecuteResultSet(ResultSetOptions.Updatable))
                {
                    // One record is created and reused: every SetValue call for an item overwrites
                    // the previous item's value before Insert copies it into the table.
                    SqlCeUpdatableRecord record = rs.CreateRecord();
                    foreach (Serial item in items)
                    {
                        // Values are set by ordinal, so these positions rely on the same column
                        // order that createItem assumes.
                        record.SetValue(0, item.Instance);
                        record.SetValue(1, item.param_Scale);
                        record.SetValue(2, item.param_Port);
                        record.SetValue(3, item.param_Sleep);
                        record.SetValue(4, item.param_StringName);
                        record.SetValue(5, item.param_Protocol);
                        record.SetValue(6, item.param_Checksum);
                        record.SetValue(7, item.param_DecimalSeparator);
                        record.SetValue(8, item.param_TimeoutBrametro);
                        record.SetValue(9, item.param_CheckStableWeight);
                        record.SetValue(10, item.param_InputTelecontr);
                        record.SetValue(11, item.param_XI10_response);

                        rs.Insert(record);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes rows whose Instance equals the item's Instance; several rows are removed if
        /// several match. When Instance is null the = comparison against NULL matches no row,
        /// unlike SelectByInstance, which switches to IS NULL.
        /// </summary>
        public void Delete(Serial item)
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand(Transaction))
            {
                cmd.CommandText = @"DELETE FROM [Serial] WHERE Instance = @Instance";
                cmd.Parameters.Add("@Instance", SqlDbType.NVarChar);
                cmd.Parameters["@Instance"].Value = (item.Instance == null) ? DBNull.Value : (object)item.Instance;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes each item by Instance using one prepared command. The parameter is added once
        /// and only its value changes per item, so the statement is prepared a single time; items
        /// with a null Instance delete nothing for the same reason as in Delete(Serial).
        /// </summary>
        public void Delete(IEnumerable<Serial> items)
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand(Transaction))
            {
                cmd.CommandText = @"DELETE FROM [Serial] WHERE Instance = @Instance";
                cmd.Parameters.Add("@Instance", SqlDbType.NVarChar);
                cmd.Prepare();
                foreach (Serial item in items)
                {
                    cmd.Parameters["@Instance"].Value = (item.Instance == null) ? DBNull.Value : (object)item.Instance;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes by Instance and returns the number of rows removed, which is 0 when nothing
        /// matches, including when Instance is null.
        /// </summary>
        public int DeleteByInstance(string Instance)
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand(Transaction))
            {
                cmd.CommandText = @"DELETE FROM [Serial] WHERE Instance=@Instance";
                cmd.Parameters.Add("@Instance", SqlDbType.NVarChar);
                cmd.Parameters["@Instance"].Value = (Instance == null) ? DBNull.Value : (object)Instance;
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes every row from Serial and returns how many were deleted; an already empty table
        /// gives 0.
        /// </summary>
        public int Purge()
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand(Transaction))
            {
                cmd.CommandText = @"DELETE FROM [Serial]";
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Overwrites all columns except Instance on the rows whose Instance matches the item's.
        /// When no row matches, the statement changes nothing and no error is raised, since the
        /// affected-row count is discarded. Unlike Create, no length checks run before the
        /// statement.
        /// </summary>
        public void Update(Serial item)
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand(Transaction))
            {
                cmd.CommandText = @"UPDATE [Serial] SET param_Scale = @param_Scale, param_Port = @param_Port, param_Sleep = @param_Sleep, param_StringName = @param_StringName, param_Protocol = @param_Protocol, param_Checksum = @param_Checksum, param_DecimalSeparator = @param_DecimalSeparator, param_TimeoutBrametro = @param_TimeoutBrametro, param_CheckStableWeight = @param_CheckStableWeight, param_InputTelecontr = @param_InputTelecontr, param_XI10_response = @param_XI10_response WHERE Instance = @Instance";
                cmd.Parameters.Add("@Instance", SqlDbType.NVarChar);
                // Instance feeds only the WHERE clause; it cannot be changed through Update, so
                // renaming a row means delete and create.
                cmd.Parameters["@Instance"].Value = (item.Instance == null) ? DBNull.Value : (object)item.Instance;
                cmd.Parameters.Add("@param_Scale", SqlDbType.NVarChar);
                cmd.Parameters["@param_Scale"].Value = (item.param_Scale == null) ? DBNull.Value : (object)item.param_Scale;
                cmd.Parameters.Add("@param_Port", SqlDbType.NVarChar);
                cmd.Parameters["@param_Port"].Value = (item.param_Port == null) ? DBNull.Value : (object)item.param_Port;
                cmd.Parameters.Add("@param_Sleep", SqlDbType.Int);
                cmd.Parameters["@param_Sleep"].Value = (item.param_Sleep == null) ? DBNull.Value : (object)item.param_Sleep;
                cmd.Parameters.Add("@param_StringName", SqlDbType.NVarChar);
                cmd.Parameters["@param_StringName"].Value = (item.param_StringName == null) ? DBNull.Value : (object)item.param_StringName;
                cmd.Parameters.Add("@param_Protocol", SqlDbType.NVarChar);
                cmd.Parameters["@param_Protocol"].Value = (item.param_Protocol == null) ? DBNull.Value : (object)item.param_Protocol;
                cmd.Parameters.Add("@param_Checksum", SqlDbType.Bit);
                cmd.Parameters["@param_Checksum"].Value = (item.param_Checksum == null) ? DBNull.Value : (object)item.param_Checksum;
                cmd.Parameters.Add("@param_DecimalSeparator", SqlDbType.NVarChar);
                cmd.Parameters["@param_DecimalSeparator"].Value = (item.param_DecimalSeparator == null) ? DBNull.Value : (object)item.param_DecimalSeparator;
                cmd.Parameters.Add("@param_TimeoutBrametro", SqlDbType.NVarChar);
                cmd.Parameters["@param_TimeoutBrametro"].Value = (item.param_TimeoutBrametro == null) ? DBNull.Value : (object)item.param_TimeoutBrametro;
                cmd.Parameters.Add("@param_CheckStableWeight", SqlDbType.Bit);
                cmd.Parameters["@param_CheckStableWeight"].Value = (item.param_CheckStableWeight == null) ? DBNull.Value : (object)item.param_CheckStableWeight;
                cmd.Parameters.Add("@param_InputTelecontr", SqlDbType.NVarChar);
                cmd.Parameters["@param_InputTelecontr"].Value = (item.param_InputTelecontr == null) ? DBNull.Value : (object)item.param_InputTelecontr;
                cmd.Parameters.Add("@param_XI10_response", SqlDbType.NVarChar);
                cmd.Parameters["@param_XI10_response"].Value = (item.param_XI10_response == null) ? DBNull.Value : (object)item.param_XI10_response;

                // A null Instance makes the WHERE clause match no row, so nothing is updated.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Batch form of Update: parameters are declared once, the command is prepared, and each
        /// item only refills the parameter values before running.
        /// </summary>
        public void Update(IEnumerable<Serial> items)
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand(Transaction))
            {
                cmd.CommandText = @"UPDATE [Serial] SET param_Scale = @param_Scale, param_Port = @param_Port, param_Sleep = @param_Sleep, param_StringName = @param_StringName, param_Protocol = @param_Protocol, param_Checksum = @param_Checksum, param_DecimalSeparator = @param_DecimalSeparator, param_TimeoutBrametro = @param_TimeoutBrametro, param_CheckStableWeight = @param_CheckStableWeight, param_InputTelecontr = @param_InputTelecontr, param_XI10_response = @param_XI10_response WHERE Instance = @Instance";
                cmd.Parameters.Add("@Instance", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_Scale", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_Port", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_Sleep", SqlDbType.Int);
                cmd.Parameters.Add("@param_StringName", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_Protocol", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_Checksum", SqlDbType.Bit);
                cmd.Parameters.Add("@param_DecimalSeparator", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_TimeoutBrametro", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_CheckStableWeight", SqlDbType.Bit);
                cmd.Parameters.Add("@param_InputTelecontr", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_XI10_response", SqlDbType.NVarChar);
                // Prepare runs after every parameter has been added with its type, because the
                // prepared statement is built from that parameter set.
                cmd.Prepare();
                // Every parameter is reassigned for each item; a parameter left unset would keep
                // the previous item's value and write it into this item's row.
                foreach (Serial item in items)
                {
                    cmd.Parameters["@Instance"].Value = (item.Instance == null) ? DBNull.Value : (object)item.Instance;
                    cmd.Parameters["@param_Scale"].Value = (item.param_Scale == null) ? DBNull.Value : (object)item.param_Scale;
                    cmd.Parameters["@param_Port"].Value = (item.param_Port == null) ? DBNull.Value : (object)item.param_Port;
                    cmd.Parameters["@param_Sleep"].Value = (item.param_Sleep == null) ? DBNull.Value : (object)item.param_Sleep;
                    cmd.Parameters["@param_StringName"].Value = (item.param_StringName == null) ? DBNull.Value : (object)item.param_StringName;
                    cmd.Parameters["@param_Protocol"].Value = (item.param_Protocol == null) ? DBNull.Value : (object)item.param_Protocol;
                    cmd.Parameters["@param_Checksum"].Value = (item.param_Checksum == null) ? DBNull.Value : (object)item.param_Checksum;
                    cmd.Parameters["@param_DecimalSeparator"].Value = (item.param_DecimalSeparator == null) ? DBNull.Value : (object)item.param_DecimalSeparator;
                    cmd.Parameters["@param_TimeoutBrametro"].Value = (item.param_TimeoutBrametro == null) ? DBNull.Value : (object)item.param_TimeoutBrametro;
                    cmd.Parameters["@param_CheckStableWeight"].Value = (item.param_CheckStableWeight == null) ? DBNull.Value : (object)item.param_CheckStableWeight;
                    cmd.Parameters["@param_InputTelecontr"].Value = (item.param_InputTelecontr == null) ? DBNull.Value : (object)item.param_InputTelecontr;
                    cmd.Parameters["@param_XI10_response"].Value = (item.param_XI10_response == null) ? DBNull.Value : (object)item.param_XI10_response;

                    // Each item runs as its own UPDATE; an exception stops the loop, and earlier
                    // items stay updated unless the surrounding transaction is rolled back.
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Returns the number of rows in Serial, 0 for an empty table.
        /// </summary>
        public int Count()
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand(Transaction))
            {
                cmd.CommandText = @"SELECT COUNT(*) FROM Serial";
                // COUNT(*) comes back as a boxed int, so the direct cast unboxes it without
                // conversion.
                return (int)cmd.ExecuteScalar();
            }
        }

        #endregion
    }
}
