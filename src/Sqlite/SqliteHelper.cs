/*
 * Reports whether a table of the given name exists in a SQLite database file, opening and closing
 * a connection on each call.
 */
using System;
using System.Data.SQLite;

namespace Garretor.Dispenser.Sqlite
{
    internal class SqliteHelper
    {
        public static bool TableExists(string databasePath, string tableName)
        {
            string connectionString = $"Data Source={databasePath};Version=3;";
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using(var command = connection.CreateCommand())
                {
                    // Binding the name as a parameter keeps quotes in it from altering the query.
                    command.CommandText = "SELECT name FROM sqlite_master WHERE type='table' AND name=@tableName";
                    command.Parameters.AddWithValue("@tableName", tableName);
                    var result = command.ExecuteScalar();
                    // No matching row gives null, and so false.
                    return result != null && result.ToString().Equals(tableName, StringComparison.OrdinalIgnoreCase);
                }
            }
        }
    }
}
