/*
 * Escapes values before they become URL path segments; slashes are escaped too.
 */
using System.Net;

namespace FormsService.Rest.Connector
{
    public static class Extensions
    {
        public static string Encode(this string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }
}
