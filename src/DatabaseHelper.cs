/*
 * Runs parameterized INSERT and UPDATE statements, each on its own freshly opened connection, with
 * the caller's delegate adding the parameters to the command.
 */
using Npgsql;

namespace ProviderApp
{
    public static class DatabaseHelper
    {
        public static int InsertAndGetId(string insertSql, Action<NpgsqlCommand> addParameters)
        {
            using var conn = DBConnection.GetConnection();

            // Добавляем RETURNING для получения ID
            string sql = insertSql.TrimEnd(';') + " RETURNING *id*";
            // The key column is chosen by the first table name found anywhere in the SQL, checked
            // in the order clients, tariffs, contracts, employees, else id; an insert into
            // provider_schema.contracts gets RETURNING contract_id.
            if (insertSql.Contains("clients"))
                sql = sql.Replace("*id*", "client_id");
            else if (insertSql.Contains("tariffs"))
                sql = sql.Replace("*id*", "tariff_id");
            else if (insertSql.Contains("contracts"))
                sql = sql.Replace("*id*", "contract_id");
            else if (insertSql.Contains("employees"))
                sql = sql.Replace("*id*", "employee_id");
            else
                sql = sql.Replace("*id*", "id");

            using var cmd = new NpgsqlCommand(sql, conn);
            addParameters(cmd);

            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        public static void Update(string updateSql, Action<NpgsqlCommand> addParameters)
        {
            using var conn = DBConnection.GetConnection();
            using var cmd = new NpgsqlCommand(updateSql, conn);
            addParameters(cmd);
            // The affected row count is discarded.
            cmd.ExecuteNonQuery();
        }
    }
}
