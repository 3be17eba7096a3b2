/*
 * Checks the cache agent end to end, on SQLite files in a separate temporary directory for each
 * test. Each test builds Database1.mdf from Database1.sql plus student rows, points DataDirectory
 * at that directory and synchronizes. It then compares studinfo in Database1.mdf and DATABASE1.sdf
 * row by row. The first test also checks how many changes each sync reports, and the second checks
 * that a student deleted and added again between syncs ends up in the cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Xunit;

namespace student_info.Tests
{
    public class Database1CacheSyncAgentTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test starts with no database files.
        /// </summary>
        private readonly string _dataDirectory = Directory.CreateTempSubdirectory().FullName;

        static Database1CacheSyncAgentTests()
        {
            // The test host reads testhost.dll.config; this makes Settings read the program's App.config.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", Path.Combine(AppContext.BaseDirectory, "student_info.dll.config"));
        }

        /// <summary>
        /// Opening a missing file creates it, and scripts that return no rows give an empty list.
        /// Each row becomes its values joined by '|', e.g. '1|Ann|12 Hill Rd|0|20|0711', with NULL
        /// shown as empty text.
        /// </summary>
        private List<string> Query(string fileName, string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(_dataDirectory, fileName)))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                List<string> rows = new List<string>();
                using (SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
                return rows;
            }
        }

        private int Synchronize()
        {
            // This is set before every sync because the AppDomain value decides where both files
            // are found.
            AppDomain.CurrentDomain.SetData("DataDirectory", _dataDirectory);
            return new Database1CacheSyncAgent().Synchronize().TotalChangesDownloaded;
        }

        private void AssertCacheMatchesServer()
        {
            const string students = "SELECT * FROM studinfo ORDER BY RegNo";
            Assert.Equal(Query("Database1.mdf", students), Query("DATABASE1.sdf", students));
        }

        [Fact]
        public void DownloadsWhatChangedOnTheServerSinceTheLastSync()
        {
            Query("Database1.mdf", File.ReadAllText("Database1.sql") +
                "INSERT INTO studinfo (RegNo, Name, Address, Sex, Age, Cell) VALUES (1, 'Ann', '12 Hill Rd', 0, 20, '0711'), (2, 'Bob', '3 Lake St', 1, 22, '0722');");
            Assert.Equal(2, Synchronize());
            AssertCacheMatchesServer();

            Query("Database1.mdf", "UPDATE studinfo SET Age = 21 WHERE RegNo = 1; DELETE FROM studinfo WHERE RegNo = 2; INSERT INTO studinfo (RegNo, Name) VALUES (3, 'Cy');");
            // One update, one delete and one insert give 1 + 1 + 1 = 3.
            Assert.Equal(3, Synchronize());
            AssertCacheMatchesServer();
            // Nothing changed since the stored anchor, so nothing is downloaded.
            Assert.Equal(0, Synchronize());
        }

        [Fact]
        public void KeepsAStudentDeletedAndAddedAgainSinceTheLastSync()
        {
            Query("Database1.mdf", File.ReadAllText("Database1.sql") + "INSERT INTO studinfo (RegNo, Name) VALUES (1, 'Ann');");
            Synchronize();
            // The cache keeps 'Ann Lee' only because deletes are applied before inserts and
            // updates.
            Query("Database1.mdf", "DELETE FROM studinfo WHERE RegNo = 1; INSERT INTO studinfo (RegNo, Name) VALUES (1, 'Ann Lee');");
            Synchronize();
            AssertCacheMatchesServer();
        }
    }
}
