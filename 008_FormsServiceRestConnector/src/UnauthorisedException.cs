/*
 * Marks a 401 response; it always carries an empty body string.
 */
using System;
using System.Net;

namespace FormsService.Rest.Connector
{
    public class UnauthorisedException : RequestException
    {
        public UnauthorisedException()
            : base(HttpStatusCode.Unauthorized, String.Empty) { }
    }
}
