using System;
using System.IO;

namespace com.zentevik.velvatix.eap.EAPCommon
{
    /// <summary>
    /// String helpers and the folder that holds the database and the Contents folder.
    /// </summary>
    public class EAPString
    {
        private static readonly EAPString instance = new EAPString();

        public static EAPString getInstance()
        {
            return instance;
        }

        /// <summary>
        /// On Windows Vista and later the shared application data folder, where the maintenance
        /// program puts the database; elsewhere the working directory, where it leaves it.
        /// </summary>
        public string GetProgramDataPath()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6)
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "Zentevik", "Easy Advertiser Publisher");
            }
            return Environment.CurrentDirectory;
        }

        /// <summary>
        /// Pads text with leading zeros to the given width: ("7", 2) gives "07".
        /// </summary>
        public string prefixZeros(string text, int width)
        {
            return text.PadLeft(width, '0');
        }
    }
}
