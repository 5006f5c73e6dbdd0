/*
 * Runs the maintenance program through TestData.RunMaintenance and checks what it left behind.
 * That means the Firebird database file in the working directory, queried through an embedded
 * connection, the version value under a machine-wide registry key, and the EAP.log file. Each test
 * works in a new folder that InFreshFolder makes the working directory, restoring the previous one
 * even when the job throws. The upgrade test writes a previous version into the registry first and
 * deletes it again afterwards.
 */
using System;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Win32;
using Xunit;

namespace com.zentevik.velvatix.eap.tests
{
    /// <summary>
    /// The maintenance program run as a user runs it: its Main, from a fresh data folder.
    /// </summary>
    public class MaintenanceTests
    {
        /// <summary>
        /// Opens a fresh embedded connection to the database file in the folder, runs one query and
        /// returns the first column of its first row. The connection is closed again before the
        /// method returns.
        /// </summary>
        internal static object Scalar(string folder, string sql)
        {
            FbConnectionStringBuilder cs = new FbConnectionStringBuilder();
            cs.Database = Path.Combine(folder, "SNEAKERNETDB.FDB");
            cs.UserID = "SYSDBA";
            cs.Password = "masterkey";
            cs.ServerType = FbServerType.Embedded;
            // The engine lets one process at a time open the file, so no connection is kept.
            cs.Pooling = false;
            using (FbConnection connection = new FbConnection(cs.ToString()))
            {
                connection.Open();
                using (FbCommand command = new FbCommand(sql, connection))
                    return command.ExecuteScalar();
            }
        }

        static void InFreshFolder(Action<string> job)
        {
            string previous = Environment.CurrentDirectory;
            string folder = TestData.NewFolder();
            Environment.CurrentDirectory = folder;
            try { job(folder); }
            finally { Environment.CurrentDirectory = previous; }
        }

        [Fact]
        public void CreatesTheDatabaseAndLogsTheFailureOnACurrentOne()
        {
            InFreshFolder(folder =>
            {
                // A first run in an empty folder creates the database: 21 user-defined procedures
                // (RDB$SYSTEM_FLAG = 0 excludes system ones), a version number in DBInfo matching
                // the registry's CurrentVersion, and a log without errors.
                TestData.RunMaintenance();
                Assert.Equal(21, Convert.ToInt32(Scalar(folder, "SELECT COUNT(*) FROM RDB$PROCEDURES WHERE RDB$SYSTEM_FLAG = 0")));
                Assert.Equal("1000", Scalar(folder, "SELECT versionno FROM DBInfo"));
                Assert.Equal("1000", Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Zentevik\EasyAdvertiserPublisher").GetValue("CurrentVersion"));
                Assert.DoesNotContain("[ERROR]", File.ReadAllText(Path.Combine(folder, "EAP.log")));

                // A second run on the now current database logs an error yet leaves the procedures
                // and the single DBInfo row as they were.
                TestData.RunMaintenance();
                Assert.Contains("[ERROR]", File.ReadAllText(Path.Combine(folder, "EAP.log")));
                Assert.Equal(21, Convert.ToInt32(Scalar(folder, "SELECT COUNT(*) FROM RDB$PROCEDURES WHERE RDB$SYSTEM_FLAG = 0")));
                Assert.Equal(1, Convert.ToInt32(Scalar(folder, "SELECT COUNT(*) FROM DBInfo")));
            });
        }

        [Fact]
        public void UpgradesFromAnEarlierVersionWithATwoDigitPart()
        {
            // The previous version, which has a two-digit part, is written and flushed before the
            // run. The finally block deletes it so that later runs do not see it.
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Zentevik\EasyAdvertiserPublisher");
            key.SetValue("PrevVersion", "0.10.0.0");
            key.Flush();
            try
            {
                InFreshFolder(folder =>
                {
                    TestData.RunMaintenance();
                    // Starting from that earlier version, the run still reaches the current
                    // version number.
                    Assert.Equal("1000", Scalar(folder, "SELECT versionno FROM DBInfo"));
                });
            }
            finally
            {
                key.DeleteValue("PrevVersion");
                key.Close();
            }
        }

        [Fact]
        public void RemoveAllDataKeepsTheFolderHereAndRefusesOtherArguments()
        {
            InFreshFolder(folder =>
            {
                TestData.RunMaintenance();
                // After -un the database file is still in the folder.
                TestData.RunMaintenance("-un");
                Assert.True(File.Exists(Path.Combine(folder, "SNEAKERNETDB.FDB")));
                // An unknown argument such as -x makes the program report an invalid parameter in
                // the output that RunMaintenance returns.
                Assert.Contains("Invalid parameter passed", TestData.RunMaintenance("-x"));
            });
        }
    }
}
