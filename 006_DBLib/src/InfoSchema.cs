/*
 * Answers schema questions through INFORMATION_SCHEMA using a command the caller supplies, and
 * rewrites that command's text and parameters as it goes. It also trims values read back from the
 * database.
 */
using System;
using System.Data;

namespace DBLib
{
    /// <summary>
    /// Schema queries on the INFORMATION_SCHEMA views.
    /// </summary>
    public static class InfoSchema
    {
        public static bool ExistsTable(IDbCommand command, string table)
        {
            command.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @table";
            // Parameters left over from earlier use are cleared here, and cleared again in the
            // finally block, so the command can be reused whether or not the query throws.
            command.Parameters.Clear();
            AddParameter(command, "@table", table);
            try
            {
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
            finally
            {
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Adds the column to the table unless it is there already.
        /// </summary>
        public static void AddColumn(IDbCommand command, string table, string column, string sqlType)
        {
            // The existence check uses parameters; only the ALTER statement puts the names into
            // the command text, inside square brackets.
            command.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @table AND COLUMN_NAME = @column";
            command.Parameters.Clear();
            AddParameter(command, "@table", table);
            AddParameter(command, "@column", column);
            bool exists = Convert.ToInt32(command.ExecuteScalar()) > 0;
            // The parameters are cleared before the ALTER runs, so that statement goes out with no
            // parameters.
            command.Parameters.Clear();
            if (exists)
                return;
            command.CommandText = String.Format("ALTER TABLE [{0}] ADD [{1}] {2}", table, column, sqlType);
            command.ExecuteNonQuery();
        }

        private static void AddParameter(IDbCommand command, string name, object value)
        {
            // CreateParameter lets the command's own provider choose the parameter type that its
            // collection accepts.
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }

    internal static class Utility
    {
        /// <summary>
        /// Normalizes a value read from the DB before it is compared.
        /// </summary>
        public static string GetValue(string value)
        {
            // Null stays null; any other value loses its surrounding white space, so "A1  "
            // compares equal to "A1".
            return value == null ? null : value.Trim();
        }
    }

    public interface IRepository<T>
    {
    }
}
