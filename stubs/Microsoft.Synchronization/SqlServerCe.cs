// Stand-in for Microsoft Sync Framework's SQL Server Compact client (neither is to be had here):
// the cache is the SQLite file named by the connection string's Data Source.
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace Microsoft.Synchronization.Data.SqlServerCe
{
    public class SqlCeClientSyncProvider
    {
        public string ConnectionString { get; set; }

        internal object GetLastReceivedAnchor(string tableName)
        {
            using (SqliteConnection connection = Open())
                return Command(connection, "SELECT ReceivedAnchor FROM __sync_anchors WHERE TableName = @p0", tableName).ExecuteScalar();
        }

        // In one transaction: creates the table if it is missing (its key is the first column), deletes the
        // deleted rows, writes the inserted and updated ones and stores the new anchor. Returns the rows applied.
        internal int ApplyChanges(string tableName, DataTable inserts, DataTable updates, DataTable deletes, object newAnchor)
        {
            using (SqliteConnection connection = Open())
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                string[] columns = inserts.Columns.Cast<DataColumn>().Select(c => "[" + c.ColumnName + "]").ToArray();
                string columnList = string.Join(", ", columns);
                string values = string.Join(", ", columns.Select((c, i) => "@p" + i));
                // Columns get no declared types, and the first column is taken as the key; Sync
                // Framework builds the client table from the server's schema.
                Command(connection, "CREATE TABLE IF NOT EXISTS [" + tableName + "] (" + columnList + ", PRIMARY KEY (" + columns[0] + "))").ExecuteNonQuery();
                int applied = 0;
                foreach (DataRow row in deletes.Rows)
                    applied += Command(connection, "DELETE FROM [" + tableName + "] WHERE " + columns[0] + " = @p0", row[0]).ExecuteNonQuery();
                foreach (DataRow row in inserts.Rows.Cast<DataRow>().Concat(updates.Rows.Cast<DataRow>()))
                    applied += Command(connection, "INSERT OR REPLACE INTO [" + tableName + "] (" + columnList + ") VALUES (" + values + ")", row.ItemArray).ExecuteNonQuery();
                Command(connection, "INSERT OR REPLACE INTO __sync_anchors VALUES (@p0, @p1)", tableName, newAnchor).ExecuteNonQuery();
                transaction.Commit();
                return applied;
            }
        }

        private SqliteConnection Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            SqliteConnection connection = new SqliteConnection("Data Source=" + DataDirectory.Resolve((string)builder["Data Source"]));
            connection.Open();
            Command(connection, "CREATE TABLE IF NOT EXISTS __sync_anchors (TableName PRIMARY KEY, ReceivedAnchor)").ExecuteNonQuery();
            return connection;
        }

        private static SqliteCommand Command(SqliteConnection connection, string commandText, params object[] values)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = commandText;
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i]);
            return command;
        }
    }
}
