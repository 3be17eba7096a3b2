using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.SqlServerCe;
using Microsoft.Synchronization.Data.Server;

namespace student_info
{
public class Database1CacheClientSyncProvider : SqlCeClientSyncProvider
{
    public Database1CacheClientSyncProvider()
    {
        this.ConnectionString = student_info.Properties.Settings.Default.ClientDATABASE1ConnectionString;
    }

    public Database1CacheClientSyncProvider(string connectionString)
    {
        this.ConnectionString = connectionString;
    }
}
public class Database1CacheSyncAgent : SyncAgent
{
    public class studinfoSyncTable : SyncTable
    {
        public studinfoSyncTable()
        {
            this.InitializeTableOptions();
        }
        [DebuggerNonUserCode()]
        private void InitializeTableOptions()
        {
            this.TableName = "studinfo";
            this.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.UploadExistingOrCreateNewTable;
        }
    }
    private studinfoSyncTable _studinfoSyncTable = null;

    public Database1CacheSyncAgent()
    {
        this.InitializeSyncProviders();
        this.InitializeSyncTables();
    }

    [DebuggerNonUserCode()]
    public studinfoSyncTable studinfo
    {
        get
        {
            return _studinfoSyncTable;
        }
        set
        {
            this.Configuration.SyncTables.Remove(_studinfoSyncTable);
            _studinfoSyncTable = value;
            this.Configuration.SyncTables.Add(_studinfoSyncTable);
        }
    }

    [DebuggerNonUserCode()]
    private void InitializeSyncProviders()
    {
        this.RemoteProvider = new Database1CacheServerSyncProvider();
        this.LocalProvider = new Database1CacheClientSyncProvider();
    }

    [DebuggerNonUserCode()]
    private void InitializeSyncTables()
    {
        this._studinfoSyncTable = new studinfoSyncTable();
        this._studinfoSyncTable.SyncGroup = new SyncGroup("studinfoSyncTableSyncGroup");
        this.Configuration.SyncTables.Add(_studinfoSyncTable);
    }
}
public class studinfoSyncAdapter : Microsoft.Synchronization.Data.Server.SyncAdapter
{
    public studinfoSyncAdapter()
    {
        this.InitializeCommands();
        this.InitializeAdapterProperties();
    }

    [DebuggerNonUserCode()]
    private void InitializeCommands()
    {
        // Create insert command for table 'studinfo'
        this.InsertCommand = new SqlCommand();
        this.InsertCommand.CommandText = "INSERT INTO dbo.studinfo ([RegNo], [Name], [Address], [Sex], [Age], [Cell], [LastE" +
            "ditDate], [CreationDate]) VALUES (@RegNo, @Name, @Address, @Sex, @Age, @Cell, @La" +
            "stEditDate, @CreationDate) SET @sync_row_count = @@rowcount";
        this.InsertCommand.CommandType = CommandType.Text;
        this.InsertCommand.Parameters.Add(new SqlParameter("@RegNo", SqlDbType.Int));
        this.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar));
        this.InsertCommand.Parameters.Add(new SqlParameter("@Address", SqlDbType.VarChar));
        this.InsertCommand.Parameters.Add(new SqlParameter("@Sex", SqlDbType.Int));
        this.InsertCommand.Parameters.Add(new SqlParameter("@Age", SqlDbType.Int));
        this.InsertCommand.Parameters.Add(new SqlParameter("@Cell", SqlDbType.VarChar));
        this.InsertCommand.Parameters.Add(new SqlParameter("@LastEditDate", SqlDbType.DateTime));
        this.InsertCommand.Parameters.Add(new SqlParameter("@CreationDate", SqlDbType.DateTime));
        SqlParameter param = new SqlParameter("@sync_row_count", SqlDbType.Int);
        param.Direction = ParameterDirection.Output;
        this.InsertCommand.Parameters.Add(param);

        // Create delete command for table 'studinfo'
        this.DeleteCommand = new SqlCommand();
        this.DeleteCommand.CommandText = @"DELETE FROM dbo.studinfo WHERE ([RegNo] = @RegNo) AND (@sync_force_write = 1 OR ([LastEditDate] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
        this.DeleteCommand.CommandType = CommandType.Text;
        this.DeleteCommand.Parameters.Add(new SqlParameter("@RegNo", SqlDbType.Int));
        this.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
        this.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
        param = new SqlParameter("@sync_row_count", SqlDbType.Int);
        param.Direction = ParameterDirection.Output;
        this.DeleteCommand.Parameters.Add(param);

        // Create update command for table 'studinfo'
        this.UpdateCommand = new SqlCommand();
        this.UpdateCommand.CommandText = "UPDATE dbo.studinfo SET [Name] = @Name, [Address] = @Address, [Sex] = @Sex, [Age" +
            "] = @Age, [Cell] = @Cell, [LastEditDate] = @LastEditDate, [CreationDate] = @Crea" +
            "tionDate WHERE ([RegNo] = @RegNo) AND (@sync_force_write = 1 OR ([LastEditDate] " +
            "<= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
        this.UpdateCommand.CommandType = CommandType.Text;
        this.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar));
        this.UpdateCommand.Parameters.Add(new SqlParameter("@Address", SqlDbType.VarChar));
        this.UpdateCommand.Parameters.Add(new SqlParameter("@Sex", SqlDbType.Int));
        this.UpdateCommand.Parameters.Add(new SqlParameter("@Age", SqlDbType.Int));
        this.UpdateCommand.Parameters.Add(new SqlParameter("@Cell", SqlDbType.VarChar));
        this.UpdateCommand.Parameters.Add(new SqlParameter("@LastEditDate", SqlDbType.DateTime));
        this.UpdateCommand.Parameters.Add(new SqlParameter("@CreationDate", SqlDbType.DateTime));
        this.UpdateCommand.Parameters.Add(new SqlParameter("@RegNo", SqlDbType.Int));
        this.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
        this.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
        param = new SqlParameter("@sync_row_count", SqlDbType.Int);
        param.Direction = ParameterDirection.Output;
        this.UpdateCommand.Parameters.Add(param);

        // Create delete metadata command for table 'studinfo'
        this.SelectConflictDeletedRowsCommand = new SqlCommand();
        this.SelectConflictDeletedRowsCommand.CommandText = "SELECT [RegNo], [DeletionDate] FROM dbo.studinfo_Tombstone WHERE ([RegNo] = @RegNo" +
            ")";
        this.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
        this.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@RegNo", SqlDbType.Int));

        // Create select metadata command for table 'studinfo'
        this.SelectConflictUpdatedRowsCommand = new SqlCommand();
        this.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [RegNo], [Name], [Address], [Sex], [Age], [Cell], [LastEditDate], [Creation" +
            "Date] FROM dbo.studinfo WHERE ([RegNo] = @RegNo)";
        this.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
        this.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@RegNo", SqlDbType.Int));

        // Create select incremental inserts commands for 'studinfo'
        this.SelectIncrementalInsertsCommand = new SqlCommand();
        this.SelectIncrementalInsertsCommand.CommandText = @"SELECT [RegNo], [Name], [Address], [Sex], [Age], [Cell], [LastEditDate], [CreationDate] FROM dbo.studinfo WHERE ([CreationDate] > @sync_last_received_anchor AND [CreationDate] <= @sync_new_received_anchor)";
        this.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
        this.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
        this.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

        // Create select incremental deletes command for 'studinfo'
        this.SelectIncrementalDeletesCommand = new SqlCommand();
        this.SelectIncrementalDeletesCommand.CommandText = "SELECT [RegNo], [DeletionDate] FROM dbo.studinfo_Tombstone WHERE (@sync_initialize" +
            "d = 1 AND [DeletionDate] > @sync_last_received_anchor AND [DeletionDate] <= @sync" +
            "_new_received_anchor)";
        this.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
        this.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
        this.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
        this.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

        // Create select incremental updates command for 'studinfo'
        this.SelectIncrementalUpdatesCommand = new SqlCommand();
        this.SelectIncrementalUpdatesCommand.CommandText = "SELECT [RegNo], [Name], [Address], [Sex], [Age], [Cell], [LastEditDate], [Creation" +
            "Date] FROM dbo.studinfo WHERE ([LastEditDate] > @sync_last_received_anchor AND [" +
            "LastEditDate] <= @sync_new_received_anchor AND [CreationDate] <= @sync_last_rece" +
            "ived_anchor)";
        this.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
        this.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
        this.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
    }

    [DebuggerNonUserCode()]
    private void InitializeAdapterProperties()
    {
        this.TableName = "studinfo";
    }
}
public class Database1CacheServerSyncProvider : DbServerSyncProvider
{
    private studinfoSyncAdapter _studinfoSyncAdapter = null;

    public Database1CacheServerSyncProvider()
    {
        string connectionString = student_info.Properties.Settings.Default.Database1ConnectionString;
        this.InitializeConnection(connectionString);
        this.InitializeSyncAdapters();
        this.InitializeNewAnchorCommand();
    }

    public Database1CacheServerSyncProvider(string connectionString)
    {
        this.InitializeConnection(connectionString);
        this.InitializeSyncAdapters();
        this.InitializeNewAnchorCommand();
    }

    [DebuggerNonUserCode()]
    public studinfoSyncAdapter studinfoSyncAdapter
    {
        get
        {
            return _studinfoSyncAdapter;
        }
        set
        {
            _studinfoSyncAdapter = value;
        }
    }

    [DebuggerNonUserCode()]
    private void InitializeConnection(string connectionString)
    {
        this.Connection = new SqlConnection(connectionString);
    }

    [DebuggerNonUserCode()]
    private void InitializeSyncAdapters()
    {
        this._studinfoSyncAdapter = new studinfoSyncAdapter();
        this.SyncAdapters.Add(_studinfoSyncAdapter);
    }

    [DebuggerNonUserCode()]
    private void InitializeNewAnchorCommand()
    {
        this.SelectNewAnchorCommand = new SqlCommand();
        this.SelectNewAnchorCommand.CommandText = "Select @sync_new_received_anchor = GETUTCDATE()";
        this.SelectNewAnchorCommand.CommandType = CommandType.Text;
        SqlParameter param = new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime);
        param.Direction = ParameterDirection.Output;
        this.SelectNewAnchorCommand.Parameters.Add(param);
    }
}
}
