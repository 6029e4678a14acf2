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
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(data);
                var text = new System.Text.StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    text.Append(b.ToString("x2"));
                }
                return text.ToString();
            }
        }
    }
}
