/*
 * All three public calls pass a level tag and text to one writer, which appends each line under a
 * static lock so threads in this process write whole lines in turn.
 */
using System;
using System.IO;

namespace com.zentevik.velvatix.eap.EAPCommon
{
    /// <summary>
    /// Appends timestamped lines to EAP.log in the program data folder. A failure to write is
    /// ignored, so logging never stops the caller.
    /// </summary>
    public sealed class Logger
    {
        private static readonly Logger instance = new Logger();
        private static readonly object syncRoot = new object();

        /// <summary>
        /// Private, so the static instance is the only one.
        /// </summary>
        private Logger()
        {
        }

        public static Logger Instance
        {
            get { return instance; }
        }

        public void Log(Exception ex)
        {
            // The exception's ToString carries its type, message and stack trace.
            Write("ERROR", ex.ToString());
        }

        public void Log(string message)
        {
            Write("LOG", message);
        }

        public void Info(string message)
        {
            Write("INFO", message);
        }

        private void Write(string level, string message)
        {
            try
            {
                lock (syncRoot)
                {
                    // The folder is looked up on every write, so where it is the working
                    // directory, the log follows a changed working directory.
                    File.AppendAllText(Path.Combine(EAPString.getInstance().GetProgramDataPath(), "EAP.log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + message + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
