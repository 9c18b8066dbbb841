/*
 * Supplies the PostgreSQL connection string and opens connections with it.
 */
using Npgsql;

namespace ProviderApp
{
    public static class DBConnection
    {
        // Настройки подключения
        private const string Host = "db.example";
        private const int Port = 5432;
        private const string Database = "dbwork";
        private const string Username = "app_user";
        private const string Password = "<DB_PASSWORD>";

        // Строка подключения
        public static string ConnectionString =>
            Environment.GetEnvironmentVariable("PROVIDERAPP_DB") ??
            $"Host={Host};Port={Port};Database={Database};Username={Username};Password={Password};SSL Mode=Require;";

        // Метод для получения соединения
        public static NpgsqlConnection GetConnection()
        {
            // When the environment variable PROVIDERAPP_DB is set it replaces the whole built
            // string; the connection is returned already open and the caller must dispose it.
            var conn = new NpgsqlConnection(ConnectionString);
            conn.Open();
            return conn;
        }
    }
}
