/*
 * Scans an assembly for attribute-marked classes and maps each given name to its class in one
 * shared dictionary.
 */
using System.Collections.Generic;
using System.Reflection;

namespace ExecutionEngine
{
    public static class ExecutableContainer
    {
        private static readonly Dictionary<string, System.Type> Services = new Dictionary<string, System.Type>();

        public static void RegisterAssembly(Assembly assembly)
        {
            foreach (TypeInfo t in assembly.DefinedTypes)
            {
                var attributes = t.GetCustomAttributes<ExecutableAttribute>();
                if (attributes != null)
                {
                    foreach (var att in attributes)
                    {
                        var exType = t.AsType();
                        // A null name falls back to the simple class name, so class Foo registers
                        // as Foo.
                        var name = att.RegisterAs ?? exType.Name;
                        // A repeated name overwrites the earlier class rather than throwing.
                        Services[name] = t;
                    }
                }
            }
        }

        public static System.Type TryGetValue(string id)
        {
            Services.TryGetValue(id, out System.Type value);

            return value;
        }
    }
}
