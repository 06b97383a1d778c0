using Npgsql;

namespace WelsaDex
{
    /// <summary>
    /// A database on a server: where it is and how to connect to it.
    /// </summary>
    public class ServerConnection
    {
        public ServerConnection(string connectionString)
        {
            NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(connectionString);
            this.DatabaseServer = builder.Host;
            this.DatabaseName = builder.Database;
            this.ConnectionString = connectionString;
        }

        public string DatabaseServer { get; }
        public string DatabaseName { get; }
        public string ConnectionString { get; }
    }
}
