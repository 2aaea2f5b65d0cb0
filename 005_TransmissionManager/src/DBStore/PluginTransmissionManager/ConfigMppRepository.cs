/*
 * Reads and writes rows of the ConfigMpp table in a SQL Server Compact database, mapping each row
 * to a ConfigMpp object identified by its Instance column. Every method passes the Transaction
 * property to EntityBase.CreateCommand, so whatever transaction is set before a call is the one
 * each command is built with. Reads go through createItem, and the list readers return null rather
 * than an empty list when no rows come back. Single-row writes bind typed parameters with DBNull
 * for nulls, while the batch forms reuse one prepared command or one updatable TableDirect result
 * set across all items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
	public class ConfigMppRepository : IConfigMppRepository, IRepository<ConfigMpp>
	{
			/// <summary>
			/// Backing field for Transaction; it stays null until a caller assigns it, and every
			/// later command is created with whatever value it then holds.
			/// </summary>
			private SqlCeTransaction transaction;

			public SqlCeTransaction Transaction
			{
				get
				{
					return this.transaction;
				}
				set
				{
					this.transaction = value; 
				}
			}

			/// <summary>
			/// Null checks use column positions 0 to 6 while values are read by column name, so
			/// this relies on SELECT * returning Instance, param_TipoRisposta,
			/// param_NumeroTerminale, param_MemorizzaTara, param_RichiestaPesatura,
			/// param_TrasmissioneDati and Transmission in that order.
			/// </summary>
			static ConfigMpp createItem(IDataReader reader)
			{
				ConfigMpp item = new ConfigMpp();
				item.Instance = reader.IsDBNull(0) ? (string)null : reader["Instance"] as String;
				item.param_TipoRisposta = reader.IsDBNull(1) ? (string)null : reader["param_TipoRisposta"] as String;
				// The (int) and (bool) casts are unboxing casts, so the stored column types must
				// be exactly int and bit or an InvalidCastException is thrown.
				item.param_NumeroTerminale = reader.IsDBNull(2) ? (int?)null : (int)reader["param_NumeroTerminale"];
				item.param_MemorizzaTara = reader.IsDBNull(3) ? (bool?)null : (bool)reader["param_MemorizzaTara"];
				item.param_RichiestaPesatura = reader.IsDBNull(4) ? (string)null : reader["param_RichiestaPesatura"] as String;
				item.param_TrasmissioneDati = reader.IsDBNull(5) ? (string)null : reader["param_TrasmissioneDati"] as String;
				item.Transmission = reader.IsDBNull(6) ? (string)null : reader["Transmission"] as String;

				return item;
			}

			public List<ConfigMpp> ToList()
			{
				List<ConfigMpp> result = new List<ConfigMpp>(); 
			
				using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
				{
					command.CommandText = "SELECT * FROM ConfigMpp";
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
							result.Add(createItem(reader));
					}
				}

				// An empty table yields null, not an empty list, so callers must test for null
				// before iterating.
				return result.Count > 0 ? result : null;
			}

			public ConfigMpp[] ToArray()
			{
				// The null from ToList is passed straight through, so an empty table gives a null
				// array as well.
				var list = ToList();
				if (list == null)
					return null;

				return list.ToArray();
			}

			public List<ConfigMpp> ToList(int count)
			{
				List<ConfigMpp> result = new List<ConfigMpp>();

				using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
				{
					// count is an int, so only a number can be formatted into the SQL text; for
					// example, a count of 5 gives SELECT TOP(5) * FROM ConfigMpp, and a count of 0
					// returns no rows and therefore null.
					command.CommandText = String.Format("SELECT TOP({0}) * FROM ConfigMpp", count);
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
							result.Add(createItem(reader));
					}
				}

				return result.Count > 0 ? result : null;
			}

			public ConfigMpp[] ToArray(int count)
			{
				var list = ToList(count);
				if (list == null)
					return null;

				return list.ToArray();
			}

		
		
			public ConfigMpp SelectByInstance(String Instance)
			{
				ConfigMpp result = null;

				using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
				{
					// In SQL a comparison with NULL is never true, so a null Instance needs the
					// separate IS NULL query to find rows whose Instance is null.
					if (Instance != null)
					{
						command.CommandText = "SELECT * FROM ConfigMpp WHERE Instance=@Instance";
						command.Parameters.Add("@Instance", SqlDbType.NVarChar);
						command.Parameters["@Instance"].Value = Instance != null ? (object)Instance : DBNull.Value;
					}
					else
						command.CommandText = "SELECT * FROM ConfigMpp WHERE Instance IS NULL";

					using (var reader = command.ExecuteReader())
					{
						// Only the first row read is mapped; any further rows with the same
						// Instance are ignored, and null is returned when nothing matches.
						if (reader.Read())
							result = createItem(reader);
					}
				}

				return result;
			}		
			

			public void Create(ConfigMpp item)
			{
				// Routing through the field-by-field overload means a single item gets the length
				// checks and number clamping before it is inserted.
				Create(item.Instance,item.param_TipoRisposta,item.param_NumeroTerminale,item.param_MemorizzaTara,item.param_RichiestaPesatura,item.param_TrasmissioneDati,item.Transmission);
			}

			public void Create(String Instance,String param_TipoRisposta,Nullable<int> param_NumeroTerminale,Nullable<bool> param_MemorizzaTara,String param_RichiestaPesatura,String param_TrasmissioneDati,String Transmission)
			{
				// Each string other than Instance is limited to 50 characters; a longer value
				// throws ArgumentException before any database access, while null passes
				// unchecked.
				if(param_TipoRisposta != null)
				{
					if(param_TipoRisposta.Length > 50)
						throw new ArgumentException("Max length for param_TipoRisposta is 50");
				}

				{
					// The comparison on a nullable int is false when it has no value, so null
					// stays null; otherwise, for example, -5 becomes 0 here and 1200 becomes 999
					// in the next block, keeping stored values within 0 to 999.
					var _tmp_value = param_NumeroTerminale;
					if(_tmp_value < 0)
						param_NumeroTerminale = 0;
				}

				{
					var _tmp_value = param_NumeroTerminale;
					if(_tmp_value > 999)
						param_NumeroTerminale = 999;
				}

				if(param_RichiestaPesatura != null)
				{
					if(param_RichiestaPesatura.Length > 50)
						throw new ArgumentException("Max length for param_RichiestaPesatura is 50");
				}

				if(param_TrasmissioneDati != null)
				{
					if(param_TrasmissioneDati.Length > 50)
						throw new ArgumentException("Max length for param_TrasmissioneDati is 50");
				}

				if(Transmission != null)
				{
					if(Transmission.Length > 50)
						throw new ArgumentException("Max length for Transmission is 50");
				}


				// Every parameter is given an explicit SqlDbType, and a null argument is sent as
				// DBNull.Value so the column is stored as NULL.
				using (var command = EntityBase.CreateCommand(Transaction))
				{
					command.CommandText = "INSERT INTO [ConfigMpp] (Instance, param_TipoRisposta, param_NumeroTerminale, param_MemorizzaTara, param_RichiestaPesatura, param_TrasmissioneDati, Transmission)  VALUES (@Instance, @param_TipoRisposta, @param_NumeroTerminale, @param_MemorizzaTara, @param_RichiestaPesatura, @param_TrasmissioneDati, @Transmission)";

					command.Parameters.Add("@Instance", SqlDbType.NVarChar);
					command.Parameters["@Instance"].Value = Instance != null ? (object)Instance : DBNull.Value;
					command.Parameters.Add("@param_TipoRisposta", SqlDbType.NVarChar);
					command.Parameters["@param_TipoRisposta"].Value = param_TipoRisposta != null ? (object)param_TipoRisposta : DBNull.Value;
					command.Parameters.Add("@param_NumeroTerminale", SqlDbType.Int);
					command.Parameters["@param_NumeroTerminale"].Value = param_NumeroTerminale != null ? (object)param_NumeroTerminale : DBNull.Value;
					command.Parameters.Add("@param_MemorizzaTara", SqlDbType.Bit);
					command.Parameters["@param_MemorizzaTara"].Value = param_MemorizzaTara != null ? (object)param_MemorizzaTara : DBNull.Value;
					command.Parameters.Add("@param_RichiestaPesatura", SqlDbType.NVarChar);
					command.Parameters["@param_RichiestaPesatura"].Value = param_RichiestaPesatura != null ? (object)param_RichiestaPesatura : DBNull.Value;
					command.Parameters.Add("@param_TrasmissioneDati", SqlDbType.NVarChar);
					command.Parameters["@param_TrasmissioneDati"].Value = param_TrasmissioneDati != null ? (object)param_TrasmissioneDati : DBNull.Value;
					command.Parameters.Add("@Transmission", SqlDbType.NVarChar);
					command.Parameters["@Transmission"].Value = Transmission != null ? (object)Transmission : DBNull.Value;

					command.ExecuteNonQuery();
				}
			}

            /// <summary>
            /// The table is opened directly with TableDirect and rows are added through an
            /// updatable result set; no length checks or clamping run on this path, and the
            /// SetValue ordinals assume the same column order that createItem relies on.
            /// </summary>
            public void Create(IEnumerable<ConfigMpp> items)
			{
				using (var command = EntityBase.CreateCommand(Transaction))
				{
					command.CommandType = CommandType.TableDirect;
					command.CommandText = "ConfigMpp";

					using (var resultSet = command.ExecuteResultSet(ResultSetOptions.Updatable))
					{
						// One record is reused for every item; all seven columns are overwritten
						// before each Insert, so no value carries over from the previous item.
						SqlCeUpdatableRecord record = resultSet.CreateRecord();
						foreach (var item in items)
						{
							record.SetValue(0, item.Instance);
							record.SetValue(1, item.param_TipoRisposta);
							record.SetValue(2, item.param_NumeroTerminale);
							record.SetValue(3, item.param_MemorizzaTara);
							record.SetValue(4, item.param_RichiestaPesatura);
							record.SetValue(5, item.param_TrasmissioneDati);
							record.SetValue(6, item.Transmission);
							resultSet.Insert(record);
						}
					}
				}
			}
		
		
		
		
			public void Delete(ConfigMpp item)
			{
				using (var command = EntityBase.CreateCommand(Transaction))
				{ 
					// With a null Instance the equality test against NULL is never true, so no row
					// is deleted, unlike SelectByInstance, which uses IS NULL.
					command.CommandText = "DELETE FROM [ConfigMpp] WHERE Instance = @Instance";
					command.Parameters.Add("@Instance", SqlDbType.NVarChar);
					command.Parameters["@Instance"].Value = item.Instance != null ? (object)item.Instance : DBNull.Value;
					command.ExecuteNonQuery(); 
				}
			}

			public void Delete(IEnumerable<ConfigMpp> items)
			{
				using (var command = EntityBase.CreateCommand(Transaction))
				{
					command.CommandText = "DELETE FROM [ConfigMpp] WHERE Instance = @Instance";
					command.Parameters.Add("@Instance", SqlDbType.NVarChar);
					// The command is prepared once and only the parameter value changes per item,
					// so each item runs as its own DELETE; an empty sequence executes nothing.
					command.Prepare(); 
					foreach (var item in items)
					{
						command.Parameters["@Instance"].Value = item.Instance != null ? (object)item.Instance : DBNull.Value;
						command.ExecuteNonQuery(); 
					}
				}
			}
		
					
			public int DeleteByInstance(String Instance)
			{
				using (var command = EntityBase.CreateCommand(Transaction))
				{
					command.CommandText = "DELETE FROM [ConfigMpp] WHERE Instance=@Instance";
					command.Parameters.Add("@Instance", SqlDbType.NVarChar);
					command.Parameters["@Instance"].Value = Instance != null ? (object)Instance : DBNull.Value;					
					// Returns the number of rows removed, which is 0 when no row has that
					// Instance.
					return command.ExecuteNonQuery(); 
				}
			}
	 	
			public int Purge()
			{
				using (var command = EntityBase.CreateCommand(Transaction))
				{
					command.CommandText = "DELETE FROM [ConfigMpp]";
					// Deletes every row in the table and returns how many were removed.
					return command.ExecuteNonQuery(); 
				}
			}

			


			/// <summary>
			/// Instance is used only in the WHERE clause and is never changed. Every other column
			/// is overwritten, including with NULL, and no length check or clamping runs, so
			/// numbers outside 0 to 999 are written as given.
			/// </summary>
			public void Update(ConfigMpp item)
			{
				using (var command = EntityBase.CreateCommand(Transaction))
				{
					command.CommandText = "UPDATE [ConfigMpp] SET param_TipoRisposta = @param_TipoRisposta, param_NumeroTerminale = @param_NumeroTerminale, param_MemorizzaTara = @param_MemorizzaTara, param_RichiestaPesatura = @param_RichiestaPesatura, param_TrasmissioneDati = @param_TrasmissioneDati, Transmission = @Transmission WHERE Instance = @Instance";

					command.Parameters.Add("@Instance", SqlDbType.NVarChar);
					command.Parameters["@Instance"].Value = item.Instance != null ? (object)item.Instance : DBNull.Value;
					command.Parameters.Add("@param_TipoRisposta", SqlDbType.NVarChar);
					command.Parameters["@param_TipoRisposta"].Value = item.param_TipoRisposta != null ? (object)item.param_TipoRisposta : DBNull.Value;
					command.Parameters.Add("@param_NumeroTerminale", SqlDbType.Int);
					command.Parameters["@param_NumeroTerminale"].Value = item.param_NumeroTerminale != null ? (object)item.param_NumeroTerminale : DBNull.Value;
					command.Parameters.Add("@param_MemorizzaTara", SqlDbType.Bit);
					command.Parameters["@param_MemorizzaTara"].Value = item.param_MemorizzaTara != null ? (object)item.param_MemorizzaTara : DBNull.Value;
					command.Parameters.Add("@param_RichiestaPesatura", SqlDbType.NVarChar);
					command.Parameters["@param_RichiestaPesatura"].Value = item.param_RichiestaPesatura != null ? (object)item.param_RichiestaPesatura : DBNull.Value;
					command.Parameters.Add("@param_TrasmissioneDati", SqlDbType.NVarChar);
					command.Parameters["@param_TrasmissioneDati"].Value = item.param_TrasmissioneDati != null ? (object)item.param_TrasmissioneDati : DBNull.Value;
					command.Parameters.Add("@Transmission", SqlDbType.NVarChar);
					command.Parameters["@Transmission"].Value = item.Transmission != null ? (object)item.Transmission : DBNull.Value;

					// The affected row count is discarded, so updating an Instance that has no row
					// changes nothing and raises no error.
					command.ExecuteNonQuery();
				} 
			}

			public void Update(IEnumerable<ConfigMpp> items)
			{
				using (var command = EntityBase.CreateCommand(Transaction))
				{
					command.CommandText = "UPDATE [ConfigMpp] SET param_TipoRisposta = @param_TipoRisposta, param_NumeroTerminale = @param_NumeroTerminale, param_MemorizzaTara = @param_MemorizzaTara, param_RichiestaPesatura = @param_RichiestaPesatura, param_TrasmissioneDati = @param_TrasmissioneDati, Transmission = @Transmission WHERE Instance = @Instance";

					command.Parameters.Add("@Instance", SqlDbType.NVarChar);
					command.Parameters.Add("@param_TipoRisposta", SqlDbType.NVarChar);
					command.Parameters.Add("@param_NumeroTerminale", SqlDbType.Int);
					command.Parameters.Add("@param_MemorizzaTara", SqlDbType.Bit);
					command.Parameters.Add("@param_RichiestaPesatura", SqlDbType.NVarChar);
					command.Parameters.Add("@param_TrasmissioneDati", SqlDbType.NVarChar);
					command.Parameters.Add("@Transmission", SqlDbType.NVarChar);
					// Parameters are declared once and the statement is prepared before the loop;
					// inside it only values are assigned, and each item runs its own UPDATE.
					command.Prepare();

					foreach (var item in items)
					{
						command.Parameters["@Instance"].Value = item.Instance != null ? (object)item.Instance : DBNull.Value;
						command.Parameters["@param_TipoRisposta"].Value = item.param_TipoRisposta != null ? (object)item.param_TipoRisposta : DBNull.Value;
						command.Parameters["@param_NumeroTerminale"].Value = item.param_NumeroTerminale != null ? (object)item.param_NumeroTerminale : DBNull.Value;
						command.Parameters["@param_MemorizzaTara"].Value = item.param_MemorizzaTara != null ? (object)item.param_MemorizzaTara : DBNull.Value;
						command.Parameters["@param_RichiestaPesatura"].Value = item.param_RichiestaPesatura != null ? (object)item.param_RichiestaPesatura : DBNull.Value;
						command.Parameters["@param_TrasmissioneDati"].Value = item.param_TrasmissioneDati != null ? (object)item.param_TrasmissioneDati : DBNull.Value;
						command.Parameters["@Transmission"].Value = item.Transmission != null ? (object)item.Transmission : DBNull.Value;

						command.ExecuteNonQuery();
					}
				} 
			}
		
	
			public int Count()
			{
				using (var command = EntityBase.CreateCommand(Transaction))
				{
					command.CommandText = "SELECT COUNT(*) FROM ConfigMpp";
					// The cast unboxes the scalar result and relies on COUNT(*) returning an int.
					return (int)command.ExecuteScalar();
				}
			}
			
			/// <summary>
			/// Nothing is initialised here, so Transaction remains null until it is set.
			/// </summary>
			public ConfigMppRepository()
			{
			}
	}
}
