using System;
using System.IO;
using System.Diagnostics;

namespace com.zentevik.velvatix.eap.tests
{
    /// <summary>
    /// One data folder for the whole run, holding a database that the maintenance program built.
    /// The program's classes read the working directory, so it is set here before anything else.
    /// </summary>
    internal static class TestData
    {
        internal static readonly string Folder = Create();

        static string Create()
        {
            string folder = NewFolder();
            Environment.CurrentDirectory = folder;
            RunMaintenance();
            return folder;
        }

        internal static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "eap-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Runs the maintenance program under Mono in the working directory; returns what it
        /// printed.
        /// </summary>
        internal static string RunMaintenance(params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono",
                "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "com.zentevik.velvatix.eap.db.exe") + "\" " + string.Join(" ", args));
            start.WorkingDirectory = Environment.CurrentDirectory;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
