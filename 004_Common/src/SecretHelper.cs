/*
 * Hashes a string with MD5 and returns the digest as 32 lowercase hex characters.
 */
using System.Linq;
using System.Text;

namespace Common
{
    public static class SecretHelper
    {
        public static string Encrypt(string input)
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // Encoding.Default is the system code page, so non-ASCII input can hash differently on
            // other machines.
            var buffer = md5.ComputeHash(Encoding.Default.GetBytes(input));
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < buffer.Length; i++)
            {
                result.Append(buffer[i].ToString("x2"));
            }
            return result.ToString();
        }
    }
}
