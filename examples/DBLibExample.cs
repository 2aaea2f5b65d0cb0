/*
 * Maps a small Tare record onto a [Tare] table through a Repository subclass, whose SQL always
 * binds Code and Weight as parameters, and then exercises it. Run creates the SQL CE file if it is
 * missing, prepares and empties the table, and commits two inserts while rolling back a third. It
 * then updates one row, lists rows through a caller-built parameterised command, and prints the
 * count and a position. Each write inside a transaction goes through the command returned by
 * BeginTransaction and ends with Commit or Rollback on that same command.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using DBLib;
using DBLib.DB.DBCfgDbManager;
using DesignPatterns;

namespace Examples
{
    public class Tare : EditableObject
    {
        public string Code { get; set; }
        public int Weight { get; set; }
    }

    /// <summary>
    /// A plugin's repository of one table (as 005's are written), over the connection manager of the back end
    /// that System, Database connection sets (by default Local: Examples.sdf in the DB store).
    /// </summary>
    public class TareRepository : Repository<Tare>
    {
        public TareRepository(ConnectionManger manager) : base(manager) { }

        public override string TableName { get { return "Tare"; } }

        /// <summary>
        /// Code is the primary key, so a second Create with an existing Code is rejected by the
        /// database.
        /// </summary>
        protected override int CreateTable(IDbCommand command)
        {
            command.CommandText = "CREATE TABLE [Tare](Code NVARCHAR(20) PRIMARY KEY NOT NULL, Weight INT)";
            return command.ExecuteNonQuery();
        }

        protected override int CheckTable(IDbCommand command) { return 0; }

        public override int Create(Tare item, IDbCommand command) { return Run(command, "INSERT INTO [Tare](Code, Weight) VALUES (@Code, @Weight)", item); }
        public override int Update(Tare item, IDbCommand command) { return Run(command, "UPDATE [Tare] SET Weight = @Weight WHERE Code = @Code", item); }
        public override int Delete(Tare item, IDbCommand command) { return Run(command, "DELETE FROM [Tare] WHERE Code = @Code", item); }

        public override int? GetPosition(Tare item, string sortBy, bool ascending, string where, IDbCommand command)
        {
            return GetPosition("Code", item.Code, sortBy, ascending, where, command);
        }

        /// <summary>
        /// Expects non-NULL columns: a NULL Weight comes back as DBNull and the (int) cast throws.
        /// </summary>
        protected override Tare GetItem(IDataReader reader)
        {
            return new Tare { Code = (string)reader["Code"], Weight = (int)reader["Weight"] };
        }

        private static int Run(IDbCommand command, string sql, Tare item)
        {
            command.CommandText = sql;
            command.Parameters.Clear();
            foreach (object[] p in new[] { new object[] { "@Code", item.Code }, new object[] { "@Weight", item.Weight } })
            {
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = (string)p[0];
                parameter.Value = p[1];
                command.Parameters.Add(parameter);
            }
            return command.ExecuteNonQuery();
        }
    }

    internal static class DBLibExample
    {
        public static void Run()
        {
            // The plugin creates its database file on first use.
            string file = System.IO.Path.Combine(DBCfgDbMgr.Configuration.Path, "Examples.sdf");
            // The file is made only when absent, so later runs reuse it, and Purge then empties
            // the table.
            if (!File.Exists(file))
                new SqlCeEngine("Data Source=" + file).CreateDatabase();
            ConnectionManger manager = new ConnectionManger("Examples.sdf", false);
            Console.WriteLine("back end: " + manager.ConnectionType);
            TareRepository repository = new TareRepository(manager);
            repository.InitTable(manager.CreateCommand());
            repository.Purge();

            IDbCommand command = manager.BeginTransaction();
            repository.Create(new Tare { Code = "BOX", Weight = 250 }, command);
            repository.Create(new Tare { Code = "CRATE", Weight = 900 }, command);
            manager.Commit(true, command);
            // BAG is rolled back, so only BOX and CRATE remain; the update below sets BOX to 300.
            command = manager.BeginTransaction();
            repository.Create(new Tare { Code = "BAG", Weight = 5 }, command);
            manager.Rollback(true, command);

            repository.Update(new Tare { Code = "BOX", Weight = 300 });
            // The caller builds the command that carries @Weight for the WHERE text, and closes it
            // through the manager after listing.
            IDbCommand heavy = manager.CreateCommand();
            IDbDataParameter weight = heavy.CreateParameter();
            weight.ParameterName = "@Weight";
            weight.Value = 100;
            heavy.Parameters.Add(weight);
            // With BOX at 300 and CRATE at 900, both pass Weight > 100 and print in Code order,
            // BOX first.
            foreach (Tare tare in repository.ToList(0, 10, "Code", true, "WHERE Weight > @Weight", heavy))
                Console.WriteLine(tare.Code + " " + tare.Weight);
            manager.Close(heavy);
            Console.WriteLine("count: " + repository.Count("") + ", position of CRATE: " + repository.GetPosition(new Tare { Code = "CRATE" }, "Code", true, ""));
        }
    }
}
