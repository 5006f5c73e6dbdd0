/*
 * Opens an embedded Firebird database, creating the file first if it is absent, then runs numbered
 * SQL scripts read from the executing assembly's embedded resources and records a version row. All
 * methods share the one connection in the field, so OpenConnection must be called before
 * RunScript, InsertDBInfo or CloseConnection. RunScript gathers the statements of every qualifying
 * script into one batch and executes that batch once.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Reflection;
using com.zentevik.velvatix.eap.EAPCommon;
using System.Collections.Generic;
using System.IO;
using FirebirdSql.Data.Isql;

namespace com.zentevik.velvatix.eap.db
{
    public partial class DBUpdater : Form
    {
        FbConnection con;
        public DBUpdater()
        {
            InitializeComponent();
        }

        public void OpenConnection(String dbName)
        {
            FbConnectionStringBuilder csb = new FbConnectionStringBuilder();
            csb.Database = dbName;
            csb.UserID = "SYSDBA";
            csb.Password = "masterkey";
            csb.ServerType = FbServerType.Embedded;
            // The database file has to exist before the connection below opens it.
            CreateDBIfNotExists(csb);
            con = new FbConnection(csb.ToString());
            con.Open();
        }

        /// <summary>
        /// Database is used as a local file path here; an existing file is left as it is.
        /// </summary>
        private void CreateDBIfNotExists(FbConnectionStringBuilder csb)
        {
            if (!File.Exists(csb.Database))
            {
                FbConnection.CreateDatabase(csb.ToString());
            }
        }

        public void RunScript(SortedList<int, String> scriptList, String prevVersion)
        {
            try
            {
                Assembly cas = Assembly.GetExecutingAssembly();
                FbBatchExecution fbe = new FbBatchExecution(con);
                // SortedList enumerates by ascending key, so scripts queue in version order: keys
                // 3, 4, 5 add 3's statements before 4's.
                foreach (KeyValuePair<int, string> kvp in scriptList)
                {
                    // Only strictly newer scripts run: with prevVersion "5", keys 6 and up run. A
                    // null prevVersion converts to 0, so every script runs; a non-numeric one
                    // throws into the catch below and on to the caller.
                    if (kvp.Key > Convert.ToInt32(prevVersion))
                    {
                        // The value is a manifest resource name inside this assembly, not a file
                        // on disk.
                        Stream resourceStream = cas.GetManifestResourceStream(kvp.Value);
                        TextReader tr = new StreamReader(resourceStream);
                        FbScript script = new FbScript(tr.ReadToEnd());
                        tr.Close();
                        // Parse splits the script text into separate statements, which all go into
                        // the one shared batch.
                        script.Parse();
                        foreach (FbStatement scriptRow in script.Results)
                        {
                            fbe.Statements.Add(scriptRow);
                        }
                    }
                }
                // When no script is newer, nothing is executed and nothing is logged.
                if (fbe.Statements.Count > 0)
                {
                    fbe.Execute();
                    Logger.Instance.Info("DB tasks done...");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and passed on, so the caller records no version.
                Logger.Instance.Log(ex);
                throw;
            }
        }

        public void CloseConnection()
        {
            con.Close();
        }

        public void InsertDBInfo(String currentVersion)
        {
            FbCommand fbc = new FbCommand();
            fbc.Connection = con;
            fbc.CommandText = "INSERT INTO DBInfo (versionno, updatedon) VALUES(@versionno, CURRENT_TIMESTAMP)";
            // A null version is stored as an empty string.
            fbc.Parameters.AddWithValue("@versionno", currentVersion ?? String.Empty);
            fbc.ExecuteScalar();
            fbc.Dispose();
        }
    }
}
