/*
 * Keeps the service address and the session id; an empty id means not logged in, which
 * IsAuthenticated reports.
 */
using System;

namespace FormsService.Rest.Connector
{
    public partial class Client
    {
        public Client(string clientAddress)
        {
            ClientAddress = clientAddress;
        }

        public string ClientAddress { get; }

        Guid SessionId { get; set; }

        public bool IsAuthenticated =>
            SessionId != Guid.Empty;
    }
}
