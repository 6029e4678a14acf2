/*
 * Data object for a transfer with a Guid id, block count and readiness flag.
 */
using System;

namespace FormsService.Rest.Model
{
    public class BinaryTransfer
    {
        public Guid Id { get; set; }

        public int BlockCount { get; set; }

        public bool IsReady { get; set; }
    }
}
