/*
 * Thrown by core blocks during evaluation. Its optional BlockId is passed through to
 * WorkflowResult.BlockId.
 */
using System;

namespace BrivaNix.Exceptions
{
    public class EngineException : Exception
    {
        public string BlockId { get; private set; }

        public EngineException(string message, string blockId = null)
            : base(message)
        {
            BlockId = blockId;
        }
    }
}
