using System;

namespace FieldForce.Model
{
    /// <summary>
    /// A file of a message, stored under the message's folder at Path.
    /// </summary>
    public class Attachment
    {
        public Guid TransferId { get; set; }

        public string Path { get; set; }

        public int Size { get; set; }

        public string Checksum { get; set; }
    }
}
