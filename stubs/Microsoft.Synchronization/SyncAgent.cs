// Stand-in for Microsoft Sync Framework's SyncAgent (no registry serves Sync Framework): a download-only
// synchronization of each table in Configuration.SyncTables from RemoteProvider into LocalProvider.
using System.Collections.Generic;
using System.Data;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using Microsoft.Synchronization.Data.SqlServerCe;

namespace Microsoft.Synchronization
{
    public class SyncAgent
    {
        public DbServerSyncProvider RemoteProvider { get; set; }

        public SqlCeClientSyncProvider LocalProvider { get; set; }

        public SyncConfiguration Configuration { get; } = new SyncConfiguration();

        public SyncStatistics Synchronize()
        {
            SyncStatistics statistics = new SyncStatistics();
            // Each table is applied in its own transaction, and SyncGroup is ignored here; Sync
            // Framework applies the tables of one SyncGroup together as a unit.
            foreach (SyncTable table in Configuration.SyncTables)
            {
                object lastAnchor = LocalProvider.GetLastReceivedAnchor(table.TableName);
                object newAnchor;
                DataTable[] changes = RemoteProvider.GetChanges(table.TableName, lastAnchor, out newAnchor);
                statistics.TotalChangesDownloaded += LocalProvider.ApplyChanges(table.TableName, changes[0], changes[1], changes[2], newAnchor);
            }
            return statistics;
        }
    }

    public class SyncConfiguration
    {
        public List<SyncTable> SyncTables { get; } = new List<SyncTable>();
    }
}
