/*
 * Builds a SQLite connection string from a file path and reads whole tables through Dapper.
 * RepositoryManager only formats the path. Repository opens a new connection for each call and
 * maps columns onto T's properties.
 */
using Dapper;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Garretor.Dispenser.DatabaseAccessor
{
    /// <summary>
    /// 数据库仓储管理
    /// </summary>
    public class RepositoryManager
    {
        public Repository LoadRepository(string databasePath)
        {
            return new Repository($"Data Source={databasePath};Version=3;");
        }
    }

    /// <summary>
    /// SQLite 数据库仓储
    /// </summary>
    public class Repository
    {
        private readonly string _connectionString;

        public Repository(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// 表 typeof(T).Name 的所有行
        /// </summary>
        public IEnumerable<T> Select<T>()
        {
            using (var connection = new SQLiteConnection(_connectionString))
            {
                // The table name is taken from the type name, so AlarmLogEntity reads table
                // AlarmLogEntity. Dapper buffers rows by default, so the list is filled before the
                // connection is disposed.
                return connection.Query<T>($"SELECT * FROM {typeof(T).Name}");
            }
        }
    }
}
