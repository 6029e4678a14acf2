/*
 * Marks a class, possibly more than once, with a name under which the container registers it.
 */
using System;

namespace ExecutionEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ExecutableAttribute : Attribute
    {
        public ExecutableAttribute(string registerAs)
        {
            RegisterAs = registerAs;
        }

        public string RegisterAs { get; set; }
    }
}
