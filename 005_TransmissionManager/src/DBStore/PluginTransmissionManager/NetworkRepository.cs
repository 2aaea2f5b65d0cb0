/*
 * Maps rows of the Network table in a SQL Server Compact database to Network objects and back, so
 * callers can read, insert, update and delete them. Every method that reaches the database builds
 * its command through EntityBase.CreateCommand, passing the Transaction property as it is when
 * that method is called. Each read goes through createItem, which depends on the table's column
 * order; the bulk insert writes by the same column positions. Updates and deletes find rows by
 * Instance. The bulk update and delete prepare one command and rebind its parameters for each
 * item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
    /// <summary>
    /// Repository over the Network table, with no caching. Each call runs its own command, so
    /// results always reflect the table at the time of the call.
    /// </summary>
    public class NetworkRepository : INetworkRepository, IRepository<Network>
    {
        /// <summary>
        /// Builds one Network from the reader's current row. It tests for null by column position
        /// (0 to 12) but reads each value by column name, so it only works when the query returns
        /// Instance, param_Scale and so on in exactly this order. Every caller in this class
        /// selects with SELECT *, so that order is the table's own column order; if a column is
        /// inserted or reordered, the null tests and the values read stop lining up.
        /// </summary>
        private static Network createItem(IDataReader reader)
        {
            var item = new Network();

            item.Instance = reader.IsDBNull(0) ? (string)null : reader["Instance"] as string;
            item.param_Scale = reader.IsDBNull(1) ? (string)null : reader["param_Scale"] as string;
            // Unboxing to int? or bool? needs the stored value to be exactly an int or a bool, or
            // the cast throws InvalidCastException. For the string columns, "as string" quietly
            // gives null for any other type.
            item.param_Port = reader.IsDBNull(2) ? (int?)null : (int?)reader["param_Port"];
            item.param_Sleep = reader.IsDBNull(3) ? (int?)null : (int?)reader["param_Sleep"];
            item.param_MaxConnections = reader.IsDBNull(4) ? (int?)null : (int?)reader["param_MaxConnections"];
            item.param_StringName = reader.IsDBNull(5) ? (string)null : reader["param_StringName"] as string;
            item.param_Protocol = reader.IsDBNull(6) ? (string)null : reader["param_Protocol"] as string;
            item.param_Checksum = reader.IsDBNull(7) ? (bool?)null : (bool?)reader["param_Checksum"];
            item.param_DecimalSeparator = reader.IsDBNull(8) ? (string)null : reader["param_DecimalSeparator"] as string;
            item.param_CheckStableWeight = reader.IsDBNull(9) ? (bool?)null : (bool?)reader["param_CheckStableWeight"];
            item.param_TimeoutBrametro = reader.IsDBNull(10) ? (string)null : reader["param_TimeoutBrametro"] as string;
            item.param_InputTelecontr = reader.IsDBNull(11) ? (string)null : reader["param_InputTelecontr"] as string;
            item.param_XI10_response = reader.IsDBNull(12) ? (string)null : reader["param_XI10_response"] as string;

            return item;
        }

        #region SELECT

        /// <summary>
        /// Transaction handed to EntityBase.CreateCommand by every database-touching method. Change
        /// it before a call to make that call's command use a different transaction.
        /// </summary>
        public SqlCeTransaction Transaction { get; set; }

        /// <summary>
        /// Reads every row of Network, in no particular order because there is no ORDER BY.
        /// </summary>
        public List<Network> ToList()
        {
            var list = new List<Network>();
            using (SqlCeCommand cmd = EntityBase.CreateCommand(this.Transaction))
            {
                cmd.CommandText = "SELECT * FROM Network";
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        list.Add(createItem(reader));
                }
            }

            // An empty table yields null, not an empty list. Callers must test for null before
            // enumerating the result.
            if (list.Count <= 0)
                return null;

            return list;
        }
        /// <summary>
        /// Array form of ToList(). A null result for an empty table passes straight through.
        /// </summary>
        public Network[] ToArray()
        {
            List<Network> list = this.ToList();
            if (list == null)
                return null;

            return list.ToArray();
        }

        /// <summary>
        /// Same as ToList() but capped at count rows, again with no defined order.
        /// </summary>
        public List<Network> ToList(int count)
        {
            var list = new List<Network>();
            using (SqlCeCommand cmd = EntityBase.CreateCommand(this.Transaction))
            {
                // Because count is an int, only digits reach the SQL text. For example, count 5
                // gives "SELECT TOP(5) * FROM Network". With count 0, no rows come back, so the
                // method returns null.
                cmd.CommandText = string.Format("SELECT TOP({0}) * FROM Network", count);
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        list.Add(createItem(reader));
                }
            }

            // As in ToList(), no rows means null rather than an empty list.
            if (list.Count <= 0)
                return null;

            return list;
        }

        /// <summary>
        /// Array form of ToList(count), with the same null result when no rows are found.
        /// </summary>
        public Network[] ToArray(int count)
        {
            List<Network> list = this.ToList(count);
            if (list == null)
                return null;

            return list.ToArray();
        }

        /// <summary>
        /// Returns the first row whose Instance matches, or null when none does.
        /// </summary>
        public Network SelectByInstance(string Instance)
        {
            Network result = null;
            using (SqlCeCommand cmd = EntityBase.CreateCommand(this.Transaction))
            {
                // In SQL, comparing with NULL through "=" matches nothing, so a null argument
                // switches to an IS NULL query instead.
                if (Instance != null)
                {
                    cmd.CommandText = "SELECT * FROM Network WHERE Instance=@Instance";
                    cmd.Parameters.Add("@Instance", SqlDbType.NVarChar).Value = (Instance == null) ? DBNull.Value : (object)(Instance);
                }
                else
                    cmd.CommandText = "SELECT * FROM Network WHERE Instance IS NULL";

                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first row is read. If more than one row matched, the others are
                    // ignored.
                    if (reader.Read())
                        result = createItem(reader);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a row whose param_Port equals Port, or null if none does. Without ORDER BY, when
        /// several rows share a port, which one comes back is not defined.
        /// </summary>
        public Network SelectByPort(int? Port)
        {
            Network result = null;
            using (SqlCeCommand cmd = EntityBase.CreateCommand(this.Transaction))
            {
                // A null Port needs IS NULL for the same reason as in SelectByInstance, since
                // "param_Port = NULL" never matches.
                if (Port.HasValue)
                {
                    cmd.CommandText = "SELECT * FROM Network WHERE param_Port=@Port";
                    cmd.Parameters.Add("@Port", SqlDbType.Int).Value = Port.HasValue ? (object)Port : DBNull.Value;
                }
                else
                    cmd.CommandText = "SELECT * FROM Network WHERE param_Port IS NULL";

                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                        result = createItem(reader);
                }
            }

            return result;
        }


        #endregion

        #region Insert/Delete/Update

        /// <summary>
        /// Unpacks item into the field-by-field overload, so the same length checks apply. A null
        /// item throws NullReferenceException before any database work.
        /// </summary>
        public void Create(Network item)
        {
            Create(item.Instance, item.param_Scale, item.param_Port, item.param_Sleep, item.param_MaxConnections, item.param_StringName, item.param_Protocol, item.param_Checksum, item.param_DecimalSeparator, item.param_CheckStableWeight, item.param_TimeoutBrametro, item.param_InputTelecontr, item.param_XI10_response);
        }

        /// <summary>
        /// Inserts one row. Null references and empty nullables are written as DBNull.Value, so the
        /// matching columns are stored as NULL.
        /// </summary>
        public void Create(string Instance, string param_Scale, int? param_Port, int? param_Sleep, int? param_MaxConnections, string param_StringName, string param_Protocol, bool? param_Checksum, string param_DecimalSeparator, bool? param_CheckStableWeight, string param_TimeoutBrametro, string param_InputTelecontr, string param_XI10_response)
        {
            // All length checks run before any command is created. Too long a value throws
            // ArgumentException and nothing is written. Instance has no length check here.
            if (param_Scale != null && param_Scale.Length > 15)
                throw new ArgumentException("Max length for param_Scale is 15");
            if (param_StringName != null && param_StringName.Length > 50)
                throw new ArgumentException("Max length for param_StringName is 50");
            if (param_Protocol != null && param_Protocol.Length > 50)
                throw new ArgumentException("Max length for param_Protocol is 50");
            if (param_DecimalSeparator != null && param_DecimalSeparator.Length > 10)
                throw new ArgumentException("Max length for param_DecimalSeparator is 10");
            // The limit is counted in characters. A 6-character value such as "123456" passes,
            // while "1234567" throws.
            if (param_TimeoutBrametro != null && param_TimeoutBrametro.Length > 6)
                throw new ArgumentException("Max length for param_TimeoutBrametro is 6");
            if (param_InputTelecontr != null && param_InputTelecontr.Length > 10)
                throw new ArgumentException("Max length for param_InputTelecontr is 10");
            if (param_XI10_response != null && param_XI10_response.Length > 50)
                throw new ArgumentException("Max length for param_XI10_response is 50");

            // The column list and the VALUES list follow the same order, and each placeholder is
            // bound by name below. Adding a column means extending both lists and adding one
            // parameter.
            using (SqlCeCommand cmd = EntityBase.CreateCommand(this.Transaction))
            {
                cmd.CommandText = "INSERT INTO [Network] (Instance, param_Scale, param_Port, param_Sleep, param_MaxConnections, param_StringName, param_Protocol, param_Checksum, param_DecimalSeparator, param_CheckStableWeight, param_TimeoutBrametro, param_InputTelecontr, param_XI10_response) " +
                                  " VALUES (@Instance, @param_Scale, @param_Port, @param_Sleep, @param_MaxConnections, @param_StringName, @param_Protocol, @param_Checksum, @param_DecimalSeparator, @param_CheckStableWeight, @param_TimeoutBrametro ,@param_InputTelecontr, @param_XI10_response)";
                // The parameter types are NVarChar for strings, Int for the int? fields and Bit
                // for the bool? fields. Each one converts null or no value into DBNull.Value.
                cmd.Parameters.Add("@Instance", SqlDbType.NVarChar).Value = (Instance == null) ? DBNull.Value : (object)(Instance);
                cmd.Parameters.Add("@param_Scale", SqlDbType.NVarChar).Value = (param_Scale == null) ? DBNull.Value : (object)(param_Scale);
                cmd.Parameters.Add("@param_Port", SqlDbType.Int).Value = param_Port.HasValue ? (object)param_Port : DBNull.Value;
                cmd.Parameters.Add("@param_Sleep", SqlDbType.Int).Value = param_Sleep.HasValue ? (object)param_Sleep : DBNull.Value;
                cmd.Parameters.Add("@param_MaxConnections", SqlDbType.Int).Value = param_MaxConnections.HasValue ? (object)param_MaxConnections : DBNull.Value;
                cmd.Parameters.Add("@param_StringName", SqlDbType.NVarChar).Value = (param_StringName == null) ? DBNull.Value : (object)(param_StringName);
                cmd.Parameters.Add("@param_Protocol", SqlDbType.NVarChar).Value = (param_Protocol == null) ? DBNull.Value : (object)(param_Protocol);
                cmd.Parameters.Add("@param_Checksum", SqlDbType.Bit).Value = param_Checksum.HasValue ? (object)param_Checksum : DBNull.Value;
                cmd.Parameters.Add("@param_DecimalSeparator", SqlDbType.NVarChar).Value = (param_DecimalSeparator == null) ? DBNull.Value : (object)(param_DecimalSeparator);
                cmd.Parameters.Add("@param_CheckStableWeight", SqlDbType.Bit).Value = param_CheckStableWeight.HasValue ? (object)param_CheckStableWeight : DBNull.Value;
                cmd.Parameters.Add("@param_TimeoutBrametro", SqlDbType.NVarChar).Value = (param_TimeoutBrametro == null) ? DBNull.Value : (object)(param_TimeoutBrametro);
                cmd.Parameters.Add("@param_InputTelecontr", SqlDbType.NVarChar).Value = (param_InputTelecontr == null) ? DBNull.Value : (object)(param_InputTelecontr);
                cmd.Parameters.Add("@param_XI10_response", SqlDbType.NVarChar).Value = (param_XI10_response == null) ? DBNull.Value : (object)(param_XI10_response);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Bulk insert that opens the table directly and adds rows through an updatable result set
        /// instead of running one INSERT per item. Unlike the single Create, it checks no lengths.
        /// An empty sequence inserts nothing.
        /// </summary>
        public void Create(IEnumerable<Network> items)
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand(this.Transaction))
            {
                // TableDirect makes CommandText the table name rather than a SQL statement.
                cmd.CommandType = System.Data.CommandType.TableDirect;
                cmd.CommandText = "Network";

                using (SqlCeResultSet resultSet = cmd.ExecuteResultSet(ResultSetOptions.Updatable))
                {
                    // A single record buffer is reused for every item. Each pass overwrites all 13
                    // positions before Insert, so no value from an earlier item is carried over.
                    SqlCeUpdatableRecord record = resultSet.CreateRecord();
                    foreach (var item in items)
                    {
                        // Values are placed by column position, 0 to 12, in the same order
                        // createItem assumes. A change to the table's column order breaks both
                        // methods together.
                        record.SetValue(0, item.Instance);
                        record.SetValue(1, item.param_Scale);
                        record.SetValue(2, item.param_Port);
                        record.SetValue(3, item.param_Sleep);
                        record.SetValue(4, item.param_MaxConnections);
                        record.SetValue(5, item.param_StringName);
                        record.SetValue(6, item.param_Protocol);
                        record.SetValue(7, item.param_Checksum);
                        record.SetValue(8, item.param_DecimalSeparator);
                        record.SetValue(9, item.param_CheckStableWeight);
                        record.SetValue(10, item.param_TimeoutBrametro);
                        record.SetValue(11, item.param_InputTelecontr);
                        record.SetValue(12, item.param_XI10_response);

                        // Adds the record's current values as a new row in the table.
                        resultSet.Insert(record);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the rows whose Instance equals item.Instance. A null Instance becomes
        /// DBNull.Value and, under SQL's "=" rule, matches no row, so nothing is deleted.
        /// </summary>
        public void Delete(Network item)
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand(this.Transaction))
            {
                // This uses "=" even for null, unlike SelectByInstance, so rows whose Instance is
                // NULL cannot be reached through this method.
                cmd.CommandText = "DELETE FROM [Network] WHERE Instance = @Instance";
                cmd.Parameters.Add("@Instance", SqlDbType.NVarChar).Value = (item.Instance == null) ? DBNull.Value : (object)(item.Instance);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes each item's rows by Instance using one command. Each item runs its own DELETE,
        /// and the number of affected rows is not returned.
        /// </summary>
        public void Delete(IEnumerable<Network> items)
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand(this.Transaction))
            {
                cmd.CommandText = "DELETE FROM [Network] WHERE Instance = @Instance";
                cmd.Parameters.Add("@Instance", SqlDbType.NVarChar);

                // Prepared once, with only the parameter's value changing inside the loop.
                cmd.Prepare();

                foreach (var item in items)
                {
                    // Overwritten on every pass, so each DELETE uses only the current item's
                    // Instance.
                    cmd.Parameters["@Instance"].Value = (item.Instance == null) ? DBNull.Value : (object)(item.Instance);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Like Delete(Network), but it takes the key directly and returns how many rows were
        /// removed. The result is 0 when nothing matched, including when Instance is null.
        /// </summary>
        public int DeleteByInstance(string Instance)
        {

            using (SqlCeCommand cmd = EntityBase.CreateCommand(this.Transaction))
            {
                cmd.CommandText = "DELETE FROM [Network] WHERE Instance=@Instance";

                cmd.Parameters.Add("@Instance", SqlDbType.NVarChar).Value = (Instance == null) ? DBNull.Value : (object)(Instance);

                // ExecuteNonQuery returns the number of affected rows, and that number is passed
                // straight back to the caller.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes every row of Network and returns how many were removed. An empty table gives 0.
        /// </summary>
        public int Purge()
        {

            using (SqlCeCommand cmd = EntityBase.CreateCommand(this.Transaction))
            {
                cmd.CommandText = "DELETE FROM [Network]";

                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Overwrites every column except Instance on the rows whose Instance equals item.Instance.
        /// Instance serves as the key and is never changed here. No lengths are checked. A null
        /// Instance matches no row, so nothing is updated.
        /// </summary>
        public void Update(Network item)
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand(this.Transaction))
            {
                // The SET list names every non-key column. A column left out of this list keeps
                // its stored value instead of taking the item's value.
                cmd.CommandText = "UPDATE [Network] SET " +
                                  "param_Scale = @param_Scale, " +
                                  "param_Port = @param_Port, " +
                                  "param_Sleep = @param_Sleep, " +
                                  "param_MaxConnections = @param_MaxConnections, " +
                                  "param_StringName = @param_StringName, " +
                                  "param_Protocol = @param_Protocol, " +
                                  "param_Checksum = @param_Checksum, " +
                                  "param_DecimalSeparator = @param_DecimalSeparator, " +
                                  "param_CheckStableWeight = @param_CheckStableWeight, " +
                                  "param_TimeoutBrametro = @param_TimeoutBrametro, " +
                                  "param_InputTelecontr = @param_InputTelecontr, " +
                                  "param_XI10_response = @param_XI10_response " +
                                  "WHERE Instance = @Instance";
                // @Instance binds the WHERE clause. The other 12 parameters fill the SET list.
                cmd.Parameters.Add("@Instance", SqlDbType.NVarChar).Value = (item.Instance == null) ? DBNull.Value : (object)(item.Instance);
                cmd.Parameters.Add("@param_Scale", SqlDbType.NVarChar).Value = (item.param_Scale == null) ? DBNull.Value : (object)(item.param_Scale);
                cmd.Parameters.Add("@param_Port", SqlDbType.Int).Value = item.param_Port.HasValue ? (object)item.param_Port : DBNull.Value;
                cmd.Parameters.Add("@param_Sleep", SqlDbType.Int).Value = item.param_Sleep.HasValue ? (object)item.param_Sleep : DBNull.Value;
                cmd.Parameters.Add("@param_MaxConnections", SqlDbType.Int).Value = item.param_MaxConnections.HasValue ? (object)item.param_MaxConnections : DBNull.Value;
                cmd.Parameters.Add("@param_StringName", SqlDbType.NVarChar).Value = (item.param_StringName == null) ? DBNull.Value : (object)(item.param_StringName);
                cmd.Parameters.Add("@param_Protocol", SqlDbType.NVarChar).Value = (item.param_Protocol == null) ? DBNull.Value : (object)(item.param_Protocol);
                cmd.Parameters.Add("@param_Checksum", SqlDbType.Bit).Value = item.param_Checksum.HasValue ? (object)item.param_Checksum : DBNull.Value;
                cmd.Parameters.Add("@param_DecimalSeparator", SqlDbType.NVarChar).Value = (item.param_DecimalSeparator == null) ? DBNull.Value : (object)(item.param_DecimalSeparator);
                cmd.Parameters.Add("@param_CheckStableWeight", SqlDbType.Bit).Value = item.param_CheckStableWeight.HasValue ? (object)item.param_CheckStableWeight : DBNull.Value;
                cmd.Parameters.Add("@param_TimeoutBrametro", SqlDbType.NVarChar).Value = (item.param_TimeoutBrametro == null) ? DBNull.Value : (object)(item.param_TimeoutBrametro);
                cmd.Parameters.Add("@param_InputTelecontr", SqlDbType.NVarChar).Value = (item.param_InputTelecontr == null) ? DBNull.Value : (object)(item.param_InputTelecontr);
                cmd.Parameters.Add("@param_XI10_response", SqlDbType.NVarChar).Value = (item.param_XI10_response == null) ? DBNull.Value : (object)(item.param_XI10_response);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Bulk form of Update, running one UPDATE per item through a single prepared command. It
        /// returns nothing and gives no sign of items that matched no row.
        /// </summary>
        public void Update(IEnumerable<Network> items)
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand(this.Transaction))
            {
                cmd.CommandText = "UPDATE [Network] SET " +
                                  "param_Scale = @param_Scale, " +
                                  "param_Port = @param_Port, " +
                                  "param_Sleep = @param_Sleep, " +
                                  "param_MaxConnections = @param_MaxConnections, " +
                                  "param_StringName = @param_StringName, " +
                                  "param_Protocol = @param_Protocol, " +
                                  "param_Checksum = @param_Checksum, " +
                                  "param_DecimalSeparator = @param_DecimalSeparator, " +
                                  "param_CheckStableWeight = @param_CheckStableWeight, " +
                                  "param_TimeoutBrametro = @param_TimeoutBrametro, " +
                                  "param_InputTelecontr = @param_InputTelecontr, " +
                                  "param_XI10_response = @param_XI10_response " +
                                  "WHERE Instance = @Instance";

                // The parameters are declared with types but no values, so Prepare can run before
                // the loop. Their values are set for each item below.
                cmd.Parameters.Add("@Instance", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_Scale", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_Port", SqlDbType.Int);
                cmd.Parameters.Add("@param_Sleep", SqlDbType.Int);
                cmd.Parameters.Add("@param_MaxConnections", SqlDbType.Int);
                cmd.Parameters.Add("@param_StringName", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_Protocol", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_Checksum", SqlDbType.Bit);
                cmd.Parameters.Add("@param_DecimalSeparator", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_CheckStableWeight", SqlDbType.Bit);
                cmd.Parameters.Add("@param_TimeoutBrametro", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_InputTelecontr", SqlDbType.NVarChar);
                cmd.Parameters.Add("@param_XI10_response", SqlDbType.NVarChar);

                // Prepared once, reused for every item.
                cmd.Prepare();

                foreach (var item in items)
                {
                    // All 13 values are reassigned on every pass. A parameter left out of this
                    // block would keep the previous item's value.
                    cmd.Parameters["@Instance"].Value = (item.Instance == null) ? DBNull.Value : (object)(item.Instance);
                    cmd.Parameters["@param_Scale"].Value = (item.param_Scale == null) ? DBNull.Value : (object)(item.param_Scale);
                    cmd.Parameters["@param_Port"].Value = item.param_Port.HasValue ? (object)item.param_Port : DBNull.Value;
                    cmd.Parameters["@param_Sleep"].Value = item.param_Sleep.HasValue ? (object)item.param_Sleep : DBNull.Value;
                    cmd.Parameters["@param_MaxConnections"].Value = item.param_MaxConnections.HasValue ? (object)item.param_MaxConnections : DBNull.Value;
                    cmd.Parameters["@param_StringName"].Value = (item.param_StringName == null) ? DBNull.Value : (object)(item.param_StringName);
                    cmd.Parameters["@param_Protocol"].Value = (item.param_Protocol == null) ? DBNull.Value : (object)(item.param_Protocol);
                    cmd.Parameters["@param_Checksum"].Value = item.param_Checksum.HasValue ? (object)item.param_Checksum : DBNull.Value;
                    cmd.Parameters["@param_DecimalSeparator"].Value = (item.param_DecimalSeparator == null) ? DBNull.Value : (object)(item.param_DecimalSeparator);
                    cmd.Parameters["@param_CheckStableWeight"].Value = item.param_CheckStableWeight.HasValue ? (object)item.param_CheckStableWeight : DBNull.Value;
                    cmd.Parameters["@param_TimeoutBrametro"].Value = (item.param_TimeoutBrametro == null) ? DBNull.Value : (object)(item.param_TimeoutBrametro);
                    cmd.Parameters["@param_InputTelecontr"].Value = (item.param_InputTelecontr == null) ? DBNull.Value : (object)(item.param_InputTelecontr);
                    cmd.Parameters["@param_XI10_response"].Value = (item.param_XI10_response == null) ? DBNull.Value : (object)(item.param_XI10_response);
                    cmd.ExecuteNonQuery();
                }
            }
        }
        #endregion

        #region Count

        /// <summary>
        /// Returns the number of rows in Network. An empty table gives 0.
        /// </summary>
        public int Count()
        {
            using (SqlCeCommand cmd = EntityBase.CreateCommand(this.Transaction))
            {
                cmd.CommandText = "SELECT COUNT(*) FROM Network";

                // ExecuteScalar returns an object, and this cast succeeds only if COUNT(*) comes
                // back as a boxed int.
                return (int)cmd.ExecuteScalar();
            }
        }

        #endregion
    }
}
