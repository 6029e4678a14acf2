using System.Security.Cryptography;

namespace FieldForce.Core
{
    public static class Md5
    {
        /// <summary>
        /// The hash as lower-case hexadecimal.
        /// </summary>
        public static string GetHashString(byte[] data)
        {
            var hash = GetHash(data);
            var text = new System.Text.StringBuilder(hash.Length * 2);
            foreach (var b in hash)
            {
                text.Append(b.ToString("x2"));
            }
            return text.ToString();
        }

        public static byte[] GetHash(byte[] data)
        {
            using (var md5 = MD5.Create())
            {
                return md5.ComputeHash(data);
            }
        }

        /// <summary>
        /// The hash of the text's UTF-8 bytes; null text counts as empty.
        /// </summary>
        public static byte[] GetHash(string value)
        {
            return GetHash(System.Text.Encoding.UTF8.GetBytes(value ?? string.Empty));
        }
    }
}
