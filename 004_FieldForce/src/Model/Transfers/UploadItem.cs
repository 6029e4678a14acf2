using System;

namespace FieldForce.Model.Transfers
{
    /// <summary>
    /// One file to send, from LocalPath, with the messages that go with it.
    /// </summary>
    public class UploadItem
    {
        public Guid Id { get; set; }

        public string LocalPath { get; set; }

        public int Size { get; set; }

        public string Checksum { get; set; }

        /// <summary>
        /// The server's transfer, once begun; an interrupted upload goes on with it.
        /// </summary>
        public Guid TransferId { get; set; }

        public bool IsComplete { get; set; }

        public Message[] Messages { get; set; }
    }
}
