/*
 * Brings the program's database and its registry entries up to date with the running executable's
 * version, or removes its data when the single argument is "-un". With no arguments, Main finds or
 * seeds the database file, reads the previous version from the registry and compares it with the
 * product version through VersionKey. It then records the current version and install folder in
 * the registry. When the version is newer, it runs the embedded script resources, ordered by
 * GetSortedScriptList, through DBUpdater on one connection. It then stores the current version on
 * a second connection. Exceptions are logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Data;
using Microsoft.Win32;

using com.zentevik.velvatix.eap.EAPCommon;

namespace com.zentevik.velvatix.eap.db
{
    static class Program
    {
        const string STR_ZENTEVIK = "Zentevik";
        const string STR_EAP = "Easy Advertiser Publisher";
        const string DB_NAME = "SNEAKERNETDB.FDB";
        /// <summary>
        /// Prefix of the embedded resource names; GetSortedScriptList strips it before searching a
        /// name for numbers, but stores the full name for each script.
        /// </summary>
        const string NAMESPACE = "com.zentevik.velvatix.eap.db.Resources.";      
        // The main entry point for the application.
        [STAThread]
        static void Main(string[] args)
        {
            Logger.Instance.Log("------------- Running Maintanance -------------");

            // The registry version with its dots, kept for splitting; prev_ver_str first holds it
            // without dots, then its VersionKey, or "0000" when nothing was recorded.
            string prev_ver = string.Empty;
            string prev_ver_str = string.Empty;
            string curr_ver_str = string.Empty;
            bool isRequiredUpdate = false;

            SortedList<int, string> moduleList = null;

            DBUpdater dbUpdater = new DBUpdater();
            try
            {   
                string dbPath = string.Empty;

                // Any argument switches to removal handling, and only a single "-un", in any
                // letter case, is accepted.
                if (args.Length == 0)
                {
                    #region get database path
                    dbPath = validateDBPath();
                    #endregion

                    #region read previous version from registry
                    // OpenSubKey without a writable flag opens the key read-only, which is enough
                    // for reading; a missing key leaves the previous version empty.
                    RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(_subKey);
                    if (registryKey != null)
                    {
                        try
                        {
                            if (registryKey.GetValue(_prevVersion) != null)
                            {
                                prev_ver = registryKey.GetValue(_prevVersion).ToString();
                                prev_ver_str = prev_ver.Replace(".", "");
                                Logger.Instance.Info("Previous version : " + prev_ver_str);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Instance.Log(ex);
                        }
                        registryKey.Close();
                    }
                    #endregion

                    #region get version from exe file and check whether db update is required
                    try
                    {
                        // The dot-free form is what CreateRegistryKey and InsertDBInfo record, and
                        // what is logged.
                        curr_ver_str = Application.ProductVersion.Replace(".", "");
                        Logger.Instance.Info("Current version : " + curr_ver_str);

                        FileInfo fileInfo = new FileInfo(Application.ExecutablePath);

                        // Empty means the registry had no previous version or reading it threw.
                        if (prev_ver_str != "")
                        {
                            // Versions are compared part by part, so 1.10.0.0 is newer than
                            // 1.2.0.0; the scripts are keyed the same way.
                            prev_ver_str = VersionKey(prev_ver.Split('.')).ToString();
                            if (VersionKey(Application.ProductVersion.Split('.')) > Convert.ToInt32(prev_ver_str))
                            {
                                isRequiredUpdate = true;
                                Logger.Instance.Info("Need to update db...");
                            }
                        }
                        else
                        {
                            // With no recorded version the update always runs, and RunScript
                            // receives "0000" as the previous version.
                            prev_ver_str = "0000";
                            isRequiredUpdate = true;
                        }

                        // The current version is written to the registry before any script runs,
                        // so it is recorded even if the database update below fails. A registry
                        // that cannot be written no longer stops the update.
                        CreateRegistryKey(curr_ver_str, fileInfo.DirectoryName);
                    }
                    catch (Exception ex)
                    {
                        // Failures here are only logged; isRequiredUpdate keeps the value it had
                        // reached, so a throw before the comparison skips the update, while a
                        // throw in CreateRegistryKey does not.
                        Logger.Instance.Log(ex);
                    }

                    #endregion

                    #region if update required
                    if (isRequiredUpdate)
                    {
                        #region populate sorted list
                        // Scripts run on one connection, which is closed before a fresh one is
                        // opened to store the version. The version is therefore written only after
                        // every script has returned without throwing; a failed script throws.
                        dbUpdater.OpenConnection(dbPath);
                        try
                        {
                            // If building the list or any script throws, the finally still closes
                            // the connection and the exception reaches the outer catch, so the
                            // version is not stored in the database.
                            moduleList = GetSortedScriptList();
                            dbUpdater.RunScript(moduleList,prev_ver_str);
                        }
                        finally
                        {
                            dbUpdater.CloseConnection();
                        }
                        #endregion

                        #region set version in db
                        dbUpdater.OpenConnection(dbPath);
                        dbUpdater.InsertDBInfo(curr_ver_str);
                        dbUpdater.CloseConnection();
                        #endregion

                        Logger.Instance.Info("Update db successfully completed.");
                    }
                    #endregion
                }
                else
                {
                    if (args.Length == 1 && args[0].ToLower() == "-un")
                    {
                        // The result is discarded, and this call removes only the application-data
                        // folder, not the registry key.
                        RemoveAllData();
                    }
                    else
                        Console.WriteLine("Invalid parameter passed");
                }
            }
            catch (Exception ex)
            {
                // Every exception ends here and is logged, so the process exits normally even when
                // the update fails.
                Logger.Instance.Log(ex);
            }
        }
        // <summary>
        // Retrieves Database File(.FDB) path and copies it there if it does not exist
        // </summary>
        // <returns></returns>

        static string validateDBPath()
        {
            string dbPath = string.Empty;
            // Windows NT major version 6 or later keeps the database in a shared folder under
            // CommonApplicationData; older systems use the bare file name, resolved against the
            // working directory.
            if (Environment.OSVersion.Platform == System.PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6)
            {
                Logger.Instance.Info("OS is win Vista...");
                DirectoryInfo userRoot = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                String subPath = userRoot.FullName;

                DirectoryInfo subDir = new DirectoryInfo(subPath + "\\" + STR_ZENTEVIK + "\\" + STR_EAP);
                if (subDir.Exists == false)
                {
                    userRoot.CreateSubdirectory(STR_ZENTEVIK + "\\" + STR_EAP);
                }

                FileInfo fileSrc = new FileInfo(subPath + "\\" + STR_ZENTEVIK + "\\" + STR_EAP + "\\" + DB_NAME);
                // The shared copy is seeded only once, from a file named DB_NAME in the working
                // directory, with its file security adjusted after copying; if neither file
                // exists, the returned path names a file that is not there.
                if (fileSrc.Exists == false)
                {
                    FileInfo fileDest = new FileInfo(DB_NAME);
                    if (fileDest.Exists)
                    {
                        fileDest.CopyTo(fileSrc.FullName);
                        EAPUtils.getInstance().AddFileSecurity(ref fileSrc);
                    }
                }
                dbPath = fileSrc.FullName;
            }
            else
            {
                dbPath = DB_NAME;
            }
            return dbPath;
        }

        /// <summary>
        /// The handle from OpenSubKey is read-only, so values are written through Registry.SetValue
        /// with the key's full name; CreateSubKey runs only when the key is missing.
        /// </summary>
        private static void CreateRegistryKey(String currentVersion, String installationPath)
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(_subKey);
            if (key == null)
            {
                key = Registry.LocalMachine.CreateSubKey(_subKey);
            }
            Registry.SetValue(key.Name, _currentVersion, currentVersion);
            Registry.SetValue(key.Name, _installationPath, installationPath);
            key.Close();
        }

        /// <summary>
        /// A version's four numbers as one that sorts as the versions do, 1.10.0.0 after 1.2.0.0:
        /// each number after the first takes two digits.
        /// </summary>
        private static int VersionKey(params string[] parts)
        {
            // Each part shifts the total two decimal places left: "1", "2", "0", "5" gives 1, 102,
            // 10200, 1020005. Convert.ToInt32 throws on a part that is not a number.
            int key = 0;
            foreach (string part in parts)
                key = key * 100 + Convert.ToInt32(part);
            return key;
        }


        /// <summary>
        /// Sort modules
        /// </summary>
        /// <returns></returns>
        private static SortedList<int, String> GetSortedScriptList()
        {
            SortedList<int, String> moduleList = new SortedList<int, String>();
            string keyStr = "";
            // Lazy gaps with greedy digit runs pick the first four separate runs of digits in the
            // name, and anything after the fourth run is ignored.
            string regPattern = ".*?(\\d+).*?(\\d+).*?(\\d+).*?(\\d+)";
            Regex re = new Regex(regPattern, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            Match regMatch;

            // Every manifest resource of this assembly is examined, so any resource whose name
            // holds four numbers joins the list.
            String[] scriptList = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            for (int i = 0; i < scriptList.Length; i++)
            {
                keyStr = scriptList[i];
                keyStr = keyStr.Replace(NAMESPACE, "");
                regMatch = re.Match(keyStr);
                if (regMatch.Success)
                {
                    // The script key is the version of the first four digit runs of the resource
                    // name, e.g. "Update_1_2_0_5.sql" gives 1020005. Names with fewer than four
                    // numbers are skipped.
                    // SortedList.Add throws on a duplicate key, so two resources that reduce to
                    // the same number stop the whole update.
                    moduleList.Add(VersionKey(regMatch.Groups[1].ToString(), regMatch.Groups[2].ToString(), regMatch.Groups[3].ToString(), regMatch.Groups[4].ToString()), scriptList[i]);
                }
            }
            // Keys iterate in ascending order, so RunScript receives the scripts from the lowest
            // version to the highest.
            return moduleList;
        }


        /// <summary>
        /// Key under HKEY_LOCAL_MACHINE that Main reads the previous version from and
        /// CreateRegistryKey writes to; the value names below are looked up within it.
        /// </summary>
        private static string _subKey = @"SOFTWARE\" + STR_ZENTEVIK + @"\EasyAdvertiserPublisher";
        private static string _prevVersion = "PrevVersion";
        private static string _currentVersion = "CurrentVersion";
        private static string _installationPath = "InstallationPath";

        private static bool RemoveAllData()
        {
            // Returns true when the folder was deleted, or on systems before major version 6 where
            // nothing is removed; returns false when the folder is absent or deleting it throws.
            bool retValue = false;
            try
            {
                if (Environment.OSVersion.Platform == System.PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6)
                {                    
                    Logger.Instance.Info("OS is win Vista...");
                    DirectoryInfo userRoot = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                    string subPath = userRoot.FullName;
                    DirectoryInfo subDir = new DirectoryInfo(subPath + "\\" + STR_ZENTEVIK + "\\" + STR_EAP);
                    if (subDir.Exists == true)
                    {
                        // The recursive delete removes the database file along with everything
                        // else in the folder.
                        subDir.Delete(true);
                        retValue = true;
                    }                    
                }
                else
                {
                    retValue = true;
                }                
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
                return retValue;
            }
            return retValue;
        }

        /// <summary>
        /// Deleting the key removes its values with it; DeleteSubKey throws when the key is missing
        /// or has subkeys, and that is logged and returned as false.
        /// </summary>
        private static bool RemoveRegistryEntry()
        {
            try
            {
                Registry.LocalMachine.DeleteSubKey(_subKey);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(ex);
                return false;
            }
        }
    }
}
