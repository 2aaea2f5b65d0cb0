/*
 * Reads and writes the plugin's TerminalNumber table through SQL Server Compact commands.
 * ConfigRepository groups one repository object per table, so callers reach each table through a
 * property. Every command is created through EntityBase.CreateCommand with the repository's
 * Transaction, so setting Transaction enlists later reads and writes in it. Create and Update
 * share addParameters, so both bind the same three named values, and null fields are sent as SQL
 * NULL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
	public interface IRepository<T>
	{
	}

	public interface IConfigMppRepository
	{
	}

	public interface INetworkRepository
	{
	}

	public interface ISerialRepository
	{
	}

	public interface IFieldbusRepository
	{
	}

	/// <summary>
	/// The repositories of the plugin's tables.
	/// </summary>
	public class ConfigRepository
	{
		public ConfigMppRepository ConfigMpp { get; } = new ConfigMppRepository();

		public NetworkRepository Network { get; } = new NetworkRepository();

		public SerialRepository Serial { get; } = new SerialRepository();

		public FieldbusRepository Fieldbus { get; } = new FieldbusRepository();

		public TerminalNumberRepository TerminalNumber { get; } = new TerminalNumberRepository();
	}

	/// <summary>
	/// The TerminalNumber table has no key: rows are matched by Instance.
	/// </summary>
	public class TerminalNumberRepository
	{
		/// <summary>
		/// Null unless a caller sets it. Whatever is set here is handed to CreateCommand for every
		/// command this repository builds until it is changed.
		/// </summary>
		public SqlCeTransaction Transaction { get; set; }

		public List<TerminalNumber> ToList()
		{
			List<TerminalNumber> result = new List<TerminalNumber>();

			using (SqlCeCommand command = EntityBase.CreateCommand(Transaction))
			{
				command.CommandText = "SELECT * FROM TerminalNumber";
				using (var reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						TerminalNumber item = new TerminalNumber();
						// Null checks use column positions 0 to 2, but values are read by name, so
						// the SELECT * column order must stay Instance, param_TerminalNumber,
						// param_ProgressivoBrametro.
						item.Instance = reader.IsDBNull(0) ? (string)null : reader["Instance"] as string;
						item.param_TerminalNumber = reader.IsDBNull(1) ? (int?)null : (int)reader["param_TerminalNumber"];
						item.param_ProgressivoBrametro = reader.IsDBNull(2) ? (string)null : reader["param_ProgressivoBrametro"] as string;
						result.Add(item);
					}
				}
			}

			// An empty table gives null rather than an empty list; ConfigFunctions treats that
			// null as the signal to create the default row.
			return result.Count > 0 ? result : null;
		}

		public void Create(TerminalNumber item)
		{
			using (var command = EntityBase.CreateCommand(Transaction))
			{
				command.CommandText = "INSERT INTO [TerminalNumber] (Instance, param_TerminalNumber, param_ProgressivoBrametro) VALUES (@Instance, @param_TerminalNumber, @param_ProgressivoBrametro)";
				addParameters(command, item);
				command.ExecuteNonQuery();
			}
		}

		public void Update(TerminalNumber item)
		{
			using (var command = EntityBase.CreateCommand(Transaction))
			{
				// Rows are matched by Instance, so this never changes Instance. Every row sharing
				// that Instance is updated, and when none matches nothing is inserted.
				command.CommandText = "UPDATE [TerminalNumber] SET param_TerminalNumber = @param_TerminalNumber, param_ProgressivoBrametro = @param_ProgressivoBrametro WHERE Instance = @Instance";
				addParameters(command, item);
				command.ExecuteNonQuery();
			}
		}

		private static void addParameters(SqlCeCommand command, TerminalNumber item)
		{
			command.Parameters.Add("@Instance", SqlDbType.NVarChar);
			// Null fields become DBNull.Value, because ADO.NET sends SQL NULL only for
			// DBNull.Value and not for a null Value.
			command.Parameters["@Instance"].Value = item.Instance != null ? (object)item.Instance : DBNull.Value;
			command.Parameters.Add("@param_TerminalNumber", SqlDbType.Int);
			command.Parameters["@param_TerminalNumber"].Value = item.param_TerminalNumber != null ? (object)item.param_TerminalNumber : DBNull.Value;
			command.Parameters.Add("@param_ProgressivoBrametro", SqlDbType.NVarChar);
			command.Parameters["@param_ProgressivoBrametro"].Value = item.param_ProgressivoBrametro != null ? (object)item.param_ProgressivoBrametro : DBNull.Value;
		}
	}
}
