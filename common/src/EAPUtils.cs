/*
 * Adds a single allow rule for the local Users group to a file's access list.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace com.zentevik.velvatix.eap.EAPCommon
{
    public class EAPUtils
    {
        private static readonly EAPUtils instance = new EAPUtils();

        public static EAPUtils getInstance()
        {
            return instance;
        }

        /// <summary>
        /// Gives the local Users group modify rights on the file (Windows only).
        /// </summary>
        public void AddFileSecurity(ref FileInfo fileInfo)
        {
            // The rule is added to an in-memory copy of the list, and nothing changes on disk
            // until SetAccessControl writes it back, so the two calls must stay paired.
            FileSecurity security = fileInfo.GetAccessControl();
            security.AddAccessRule(new FileSystemAccessRule(
                new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                FileSystemRights.Modify, AccessControlType.Allow));
            fileInfo.SetAccessControl(security);
        }
    }
}
