// Stand-in for Microsoft Sync Framework's Microsoft.Synchronization.Data types (no registry serves Sync Framework).
using System;
using System.IO;

namespace Microsoft.Synchronization.Data
{
    public enum TableCreationOption
    {
        UploadExistingOrCreateNewTable
    }

    public class SyncGroup
    {
        public SyncGroup(string groupName)
        {
            GroupName = groupName;
        }

        public string GroupName { get; }
    }

    public class SyncTable
    {
        public string TableName { get; set; }

        public TableCreationOption CreationOption { get; set; }

        public SyncGroup SyncGroup { get; set; }
    }

    public class SyncStatistics
    {
        public int TotalChangesDownloaded { get; internal set; }
    }

    internal static class DataDirectory
    {
        // |DataDirectory| is the AppDomain's "DataDirectory" data where set, else the program's folder; relative names resolve there too.
        internal static string Resolve(string fileName)
        {
            string directory = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppContext.BaseDirectory;
            if (fileName.StartsWith("|DataDirectory|"))
                fileName = fileName.Substring("|DataDirectory|".Length).TrimStart('\\', '/');
            return Path.Combine(directory, fileName.Replace('\\', '/'));
        }
    }
}
