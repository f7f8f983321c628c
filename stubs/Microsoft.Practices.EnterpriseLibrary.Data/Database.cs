// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data (Enterprise Library's Data Access
// Application Block), which NuGet does not serve here. Only the members that selvoVel calls:
// DatabaseFactory.CreateDatabase(name), Database.GetSqlStringCommand(sql) and
// Database.ExecuteDataSet(command). The named connection string is read from the application's
// config file and the work is handed on to the ADO.NET provider that the entry's providerName
// names (registered under system.data/DbProviderFactories).
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// Creates a Database from a connection string entry of the config file.
    /// </summary>
    public static class DatabaseFactory
    {
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
            {
                throw new ConfigurationErrorsException("The connection string \"" + name + "\" is not in the configuration file.");
            }
            return new Database(settings.ConnectionString, DbProviderFactories.GetFactory(settings.ProviderName));
        }
    }

    /// <summary>
    /// A database reached through an ADO.NET provider factory.
    /// </summary>
    public class Database
    {
        private readonly string connectionString;
        private readonly DbProviderFactory factory;

        public Database(string connectionString, DbProviderFactory factory)
        {
            this.connectionString = connectionString;
            this.factory = factory;
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            DbCommand command = factory.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            return command;
        }

        /// <summary>
        /// Runs the command on a new connection and returns its results.
        /// </summary>
        public DataSet ExecuteDataSet(DbCommand command)
        {
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = connectionString;
                connection.Open();
                command.Connection = connection;
                using (DbDataAdapter adapter = factory.CreateDataAdapter())
                {
                    adapter.SelectCommand = command;
                    DataSet ds = new DataSet();
                    adapter.Fill(ds);
                    return ds;
                }
            }
        }
    }
}
