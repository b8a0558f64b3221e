/*
 * Returns the MD5 of bytes or a string as 32 uppercase hex characters; strings are encoded with
 * Encoding.Default, so their hash depends on that encoding.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace ZENVIRIX
{
    public class MD5String
    {
        static MD5 md5Hasher = new MD5CryptoServiceProvider();
        public static string GetHashString(byte[] data)
        {
            Byte[] HashCode;
            // All callers share one hasher instance, so the lock serializes calls to it.
            lock (md5Hasher)
            {
                HashCode = md5Hasher.ComputeHash(data);
            }
            StringBuilder strBuildHash = new StringBuilder();
            foreach (Byte t in HashCode)
                strBuildHash.Append(t.ToString("X2"));
            return strBuildHash.ToString();
        }
        public static string GetHashString(string str)
        {
            return GetHashString(Encoding.Default.GetBytes(str));
        }
    }
}
