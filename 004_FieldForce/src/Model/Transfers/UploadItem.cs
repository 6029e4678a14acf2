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

        public Message[] Messages { get; set; }
    }
}
