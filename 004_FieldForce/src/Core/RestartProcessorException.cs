using System;

namespace FieldForce.Core
{
    /// <summary>
    /// Thrown to stop a transfer run so that it starts again from the beginning.
    /// </summary>
    public class RestartProcessorException : Exception
    {
        public RestartProcessorException(string message)
            : base(message)
        {
        }
    }
}
