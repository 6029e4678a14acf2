/*
 * Exception that can name the block it concerns. The engine copies BlockId into
 * WorkflowResult.BlockId.
 */
using System;

namespace BrivaNix.Exceptions
{
    public class BlockParseException : Exception
    {
        public string BlockId { get; private set; }

        public BlockParseException(string message, string blockId = null)
            : base(message)
        {
            BlockId = blockId;
        }
    }
}
