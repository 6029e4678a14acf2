using System;

namespace FieldForce.Model
{
    /// <summary>
    /// A record, in Complete\, that message Id is done with and is to be deleted on the server.
    /// </summary>
    public class MessageProcessed
    {
        public Guid Id { get; set; }

        public bool IsSystem { get; set; }
    }
}
