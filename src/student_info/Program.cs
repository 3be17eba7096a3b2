/*
 * Runs one synchronization through Database1CacheSyncAgent and prints how many changes it
 * downloaded.
 */
using System;

namespace student_info
{
    static class Program
    {
        static void Main()
        {
            Database1CacheSyncAgent syncAgent = new Database1CacheSyncAgent();
            Microsoft.Synchronization.Data.SyncStatistics syncStats = syncAgent.Synchronize();
            Console.WriteLine("Changes downloaded: " + syncStats.TotalChangesDownloaded);
        }
    }
}
