using System;
using System.Security.Cryptography;
using System.Text;

namespace valbetor.Common
{
    public static class SecurityHelper
    {
        /// <summary>The data digest the courier services check: Base64 of the MD5 hash of the text's bytes in that encoding.</summary>
        public static string DoSign(string content, Encoding encoding)
        {
            using (MD5 md5 = MD5.Create())
            {
                return Convert.ToBase64String(md5.ComputeHash(encoding.GetBytes(content)));
            }
        }
    }
}
