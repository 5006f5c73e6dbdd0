using System;
using System.IO;
using System.Security.Cryptography;

namespace com.zentevik.velvatix.eap.filehash
{
    public class Hash
    {
        /// <summary>
        /// The hex MD5 digest of the file's bytes; identical files share it.
        /// </summary>
        public string SelectFileHashMethod(string filePath)
        {
            using (FileStream stream = File.OpenRead(filePath))
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "");
            }
        }
    }
}
