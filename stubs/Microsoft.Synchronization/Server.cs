// Stand-in for Microsoft Sync Framework's server side (no registry serves Sync Framework, and SQL Server does not run here):
// the designer's SQL Server commands run as they are written on the SQLite file named by AttachDbFilename, attached AS dbo.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Microsoft.Synchronization.Data.Server
{
    public class SyncAdapter
    {
        public string TableName { get; set; }

        // Held for uploads and conflicts; a download-only sync does not run them.
        public IDbCommand InsertCommand { get; set; }
        public IDbCommand UpdateCommand { get; set; }
        public IDbCommand DeleteCommand { get; set; }
        public IDbCommand SelectConflictDeletedRowsCommand { get; set; }
        public IDbCommand SelectConflictUpdatedRowsCommand { get; set; }

        public IDbCommand SelectIncrementalInsertsCommand { get; set; }
        public IDbCommand SelectIncrementalUpdatesCommand { get; set; }
        public IDbCommand SelectIncrementalDeletesCommand { get; set; }
    }

    public class DbServerSyncProvider
    {
        public IDbConnection Connection { get; set; }

        public List<SyncAdapter> SyncAdapters { get; } = new List<SyncAdapter>();

        public IDbCommand SelectNewAnchorCommand { get; set; }

        // Returns the table's inserted, updated and deleted rows since lastAnchor (null before the first sync), up to the new anchor.
        internal DataTable[] GetChanges(string tableName, object lastAnchor, out object newAnchor)
        {
            SyncAdapter adapter = SyncAdapters.Find(a => a.TableName == tableName);
            using (SqliteConnection connection = Open())
            {
                // T-SQL's "Select @p = expr": evaluate expr and set the output parameter.
                Match assignment = Regex.Match(SelectNewAnchorCommand.CommandText, @"^\s*Select\s+(@\w+)\s*=\s*(.+)$", RegexOptions.IgnoreCase);
                SqliteCommand select = connection.CreateCommand();
                select.CommandText = "SELECT " + assignment.Groups[2].Value;
                newAnchor = select.ExecuteScalar();
                ((IDataParameter)SelectNewAnchorCommand.Parameters[assignment.Groups[1].Value]).Value = newAnchor;

                Dictionary<string, object> session = new Dictionary<string, object>
                {
                    { "@sync_last_received_anchor", lastAnchor ?? DateTime.MinValue },
                    { "@sync_new_received_anchor", newAnchor },
                    { "@sync_initialized", lastAnchor != null },
                };
                return new DataTable[]
                {
                    Select(connection, adapter.SelectIncrementalInsertsCommand, session),
                    Select(connection, adapter.SelectIncrementalUpdatesCommand, session),
                    Select(connection, adapter.SelectIncrementalDeletesCommand, session),
                };
            }
        }

        private SqliteConnection Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = Connection.ConnectionString };
            SqliteConnection connection = new SqliteConnection("Data Source=:memory:");
            connection.Open();
            connection.CreateFunction("GETUTCDATE", () => DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            SqliteCommand attach = connection.CreateCommand();
            attach.CommandText = "ATTACH DATABASE @file AS dbo";
            attach.Parameters.AddWithValue("@file", DataDirectory.Resolve((string)builder["AttachDbFilename"]));
            attach.ExecuteNonQuery();
            return connection;
        }

        private static DataTable Select(SqliteConnection connection, IDbCommand command, Dictionary<string, object> session)
        {
            SqliteCommand sqlite = connection.CreateCommand();
            sqlite.CommandText = command.CommandText;
            foreach (IDataParameter parameter in command.Parameters)
                sqlite.Parameters.AddWithValue(parameter.ParameterName, session[parameter.ParameterName]);
            DataTable rows = new DataTable();
            rows.Load(sqlite.ExecuteReader());
            return rows;
        }
    }
}
