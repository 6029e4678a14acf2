/*
 * Carries only a message, so the engine reports it with no block id.
 */
using System;

namespace BrivaNix.Exceptions
{
    public class WorkflowParseException : Exception
    {
        public WorkflowParseException(string message)
            : base(message)
        {
        }
    }
}
