/*
 * Raised for any non-success response, keeping the HTTP status code and the response body text for
 * the caller.
 */
using System;
using System.Net;

namespace FormsService.Rest.Connector
{
    public class RequestException : Exception
    {
        public RequestException(HttpStatusCode statusCode, string content)
        {
            StatusCode = statusCode;
            Content = content;
        }

        public HttpStatusCode StatusCode { get; }

        public string Content { get; }
    }
}
