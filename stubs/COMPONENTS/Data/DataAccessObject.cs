// Stand-in for COMPONENTS, the generator maker's runtime library, which can't be had.
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using MySqlConnector;

namespace COMPONENTS.Data
{
    /// <summary>
    /// The access to one database (MariaDB), found by name in the connection strings of web.config.
    /// The environment variable ZENTATRO_DB_PORT, where set, names the server's port.
    /// </summary>
    public class DataAccessObject
    {
        private readonly string connectionString;
        private MySqlConnection transactionConnection;
        private MySqlTransaction transaction;

        public DataAccessObject(string DatabaseName)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[DatabaseName];
            if (settings == null) throw new ConfigurationErrorsException("No connection string named " + DatabaseName);
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(settings.ConnectionString);
            string port = Environment.GetEnvironmentVariable("ZENTATRO_DB_PORT");
            if (!string.IsNullOrEmpty(port)) builder.Port = uint.Parse(port, CultureInfo.InvariantCulture);
            connectionString = builder.ConnectionString;
        }

        /// <summary>Quotes a column name for MariaDB.</summary>
        public string PoeColAspas(string Column)
        {
            return "`" + Column.Replace("`", "``") + "`";
        }

        public string ToSql(object Value)
        {
            return ToSql(Value, FieldType.Text);
        }

        /// <summary>The value as a safe SQL literal of the given type; NULL where it isn't one.</summary>
        public string ToSql(object Value, FieldType Type)
        {
            FieldBase field = new FieldBase("", Type);
            if (!field.SetValue(Value) || field.GetValue() == null) return "NULL";
            object value = field.GetValue();
            switch (Type)
            {
                case FieldType.Integer:
                case FieldType.Long:
                case FieldType.Float:
                    return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
                case FieldType.DateTime:
                    return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                case FieldType.Boolean:
                    return (bool)value ? "1" : "0";
                case FieldType.Binary:
                    return "X'" + BitConverter.ToString((byte[])value).Replace("-", "") + "'";
                default:
                    return "'" + ((string)value).Replace("\\", "\\\\").Replace("'", "''") + "'";
            }
        }

        public DataTable ExecuteTable(string Sql)
        {
            DataTable table = new DataTable();
            Run(Sql, command => new MySqlDataAdapter(command).Fill(table));
            return table;
        }

        public object ExecuteScalar(string Sql)
        {
            return Run(Sql, command => command.ExecuteScalar());
        }

        /// <summary>Runs a command; for an INSERT, returns the key the database gave the new row.</summary>
        public long ExecuteNonQuery(string Sql)
        {
            return Run(Sql, command => { command.ExecuteNonQuery(); return command.LastInsertedId; });
        }

        public void BeginTransaction()
        {
            transactionConnection = new MySqlConnection(connectionString);
            transactionConnection.Open();
            transaction = transactionConnection.BeginTransaction();
        }

        public void Commit()
        {
            transaction.Commit();
            EndTransaction();
        }

        public void Rollback()
        {
            if (transaction != null) transaction.Rollback();
            EndTransaction();
        }

        private void EndTransaction()
        {
            if (transactionConnection != null) transactionConnection.Dispose();
            transactionConnection = null;
            transaction = null;
        }

        private T Run<T>(string Sql, Func<MySqlCommand, T> action)
        {
            if (transaction != null)
            {
                using (MySqlCommand command = new MySqlCommand(Sql, transactionConnection, transaction))
                    return action(command);
            }
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                using (MySqlCommand command = new MySqlCommand(Sql, connection))
                    return action(command);
            }
        }
    }
}
