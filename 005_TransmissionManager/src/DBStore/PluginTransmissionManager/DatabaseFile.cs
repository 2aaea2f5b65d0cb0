/*
 * Builds and upgrades the SQL Server Compact schema that the plugin's record classes mirror.
 * CreateDatabase makes a new database file from EntityBase.ConnectionString and creates the
 * ConfigMpp, Network, Serial, TerminalNumber and FieldBus tables in one transaction. CheckTables
 * brings an existing file to the same layout by adding columns and creating FieldBus when it is
 * absent. Both work through the shared EntityBase.Connection.
 */
using System.Data.SqlServerCe;
using DBLib;
using AssemblyInfo;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
	public static class DatabaseFile
	{
		
		public static int CreateDatabase()
		{
			int res = 0;
			
			// The engine is disposed once the file exists. Table creation then goes through
			// EntityBase.Connection, not through the engine.
			using (SqlCeEngine engine = new SqlCeEngine(EntityBase.ConnectionString))
			{
				engine.CreateDatabase();
			}
			
			using (SqlCeTransaction transaction = EntityBase.Connection.BeginTransaction()) 
			{
				using (SqlCeCommand command = EntityBase.CreateCommand(transaction))
				{
					// res adds up what ExecuteNonQuery returns for each of the five CREATE TABLE
					// statements, and that sum is the method's result.
					command.CommandText = "CREATE TABLE [ConfigMpp](Instance NVARCHAR(50) PRIMARY KEY NOT NULL, param_TipoRisposta NVARCHAR(50), param_NumeroTerminale INT, param_MemorizzaTara BIT, param_RichiestaPesatura NVARCHAR(50), param_TrasmissioneDati NVARCHAR(50), Transmission NVARCHAR(50))";
					res += command.ExecuteNonQuery();
					
					command.CommandText = "CREATE TABLE [Network](Instance NVARCHAR(50) PRIMARY KEY NOT NULL, param_Scale NVARCHAR(15), param_Port INT, param_Sleep INT, param_MaxConnections INT, param_StringName NVARCHAR(50), param_Protocol NVARCHAR(50), param_Checksum BIT, param_DecimalSeparator NVARCHAR(10), param_CheckStableWeight BIT, param_TimeoutBrametro NVARCHAR(6), param_InputTelecontr NVARCHAR(10), param_XI10_response NVARCHAR(50))";
					res += command.ExecuteNonQuery();
					
					command.CommandText = "CREATE TABLE [Serial](Instance NVARCHAR(50) PRIMARY KEY NOT NULL, param_Scale NVARCHAR(15), param_Port NVARCHAR(5), param_Sleep INT, param_StringName NVARCHAR(50), param_Protocol NVARCHAR(50), param_Checksum BIT, param_DecimalSeparator NVARCHAR(10), param_TimeoutBrametro NVARCHAR(6), param_CheckStableWeight BIT, param_InputTelecontr NVARCHAR(10), param_XI10_response NVARCHAR(50))";
					res += command.ExecuteNonQuery();
					
					// TerminalNumber has no primary key, so the schema itself does not stop
					// several rows from sharing one Instance.
					command.CommandText = "CREATE TABLE [TerminalNumber](Instance NVARCHAR(50), param_TerminalNumber INT, param_ProgressivoBrametro NVARCHAR(6))";
					res += command.ExecuteNonQuery();

					command.CommandText = "CREATE TABLE [FieldBus](Instance NVARCHAR(50) PRIMARY KEY NOT NULL, param_Scale NVARCHAR(15), param_Sleep INT, param_StringName NVARCHAR(50), param_Protocol NVARCHAR(50), param_Checksum BIT, param_DecimalSeparator NVARCHAR(10), param_DevName NVARCHAR(10), param_TimeoutBrametro NVARCHAR(6), param_CheckStableWeight BIT)";
					res += command.ExecuteNonQuery();
					
					// CommitMode.Immediate flushes the new tables to the file at commit instead of
					// deferring the write.
					transaction.Commit(CommitMode.Immediate);
				}
			}
			return res;
		}
		
		/// <summary>
		/// Runs every upgrade step inside one transaction and commits only after the last step
		/// returns.
		/// </summary>
		internal static void CheckTables() {
			using (SqlCeTransaction transaction = EntityBase.Connection.BeginTransaction()) {
				CheckTables(EntityBase.CreateCommand(transaction));
				transaction.Commit();
			}
		}
		
		static void CheckTables(SqlCeCommand command) {
			
			// Each call names a table, a column and its type exactly as CreateDatabase defines
			// them, so an upgraded file ends up with the same columns as a new one. FieldBus is
			// not listed because it is created whole below.
			InfoSchema.AddColumn(command, "Serial", "param_TimeoutBrametro", "NVARCHAR(6)");
			InfoSchema.AddColumn(command, "Serial", "param_CheckStableWeight", "BIT");
			InfoSchema.AddColumn(command, "Serial", "param_InputTelecontr", "NVARCHAR(10)");
			InfoSchema.AddColumn(command, "Serial", "param_XI10_response", "NVARCHAR(50)");
			
			InfoSchema.AddColumn(command, "Network", "param_CheckStableWeight", "BIT");
			InfoSchema.AddColumn(command, "Network", "param_TimeoutBrametro", "NVARCHAR(6)");
			InfoSchema.AddColumn(command, "Network", "param_InputTelecontr", "NVARCHAR(10)");
			InfoSchema.AddColumn(command, "Network", "param_XI10_response", "NVARCHAR(50)");
			
			InfoSchema.AddColumn(command, "TerminalNumber", "param_ProgressivoBrametro", "NVARCHAR(6)");

			InfoSchema.AddColumn(command, "ConfigMpp", "param_MemorizzaTara", "BIT");
			InfoSchema.AddColumn(command, "ConfigMpp", "param_RichiestaPesatura", "NVARCHAR(50)");
			InfoSchema.AddColumn(command, "ConfigMpp", "param_TrasmissioneDati", "NVARCHAR(50)");
			InfoSchema.AddColumn(command, "ConfigMpp", "Transmission", "NVARCHAR(50)");

			command.CommandText = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'FieldBus'";
			// ExecuteScalar returns null when the INFORMATION_SCHEMA query finds no row, and that
			// is the only case in which FieldBus is created. This definition must stay identical
			// to the one in CreateDatabase.
			if (command.ExecuteScalar() == null)
			{
				command.CommandText = "CREATE TABLE [FieldBus](Instance NVARCHAR(50) PRIMARY KEY NOT NULL, param_Scale NVARCHAR(15), param_Sleep INT, param_StringName NVARCHAR(50), param_Protocol NVARCHAR(50), param_Checksum BIT, param_DecimalSeparator NVARCHAR(10), param_DevName NVARCHAR(10), param_TimeoutBrametro NVARCHAR(6), param_CheckStableWeight BIT)";
				command.ExecuteNonQuery();
			}
		}
	}
}
