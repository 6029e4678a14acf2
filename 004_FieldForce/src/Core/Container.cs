using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FieldForce.Core
{
    /// <summary>
    /// Finds the [Expose] classes of the loaded assemblies and builds them on request, filling
    /// constructor parameters from the registrations. An unknown name or an unregistered interface
    /// resolves to null.
    /// </summary>
    public static class Container
    {
        class Registration
        {
            public Type Implementation;
            public bool IsSingleton;
            public object Instance;
        }

        static readonly Dictionary<Type, Dictionary<string, Registration>> Registrations = new Dictionary<Type, Dictionary<string, Registration>>();
        static readonly HashSet<Assembly> Loaded = new HashSet<Assembly>();

        public static bool IsLoaded { get; private set; }

        public static void LoadAssemblies(params Assembly[] assemblies)
        {
            lock (Registrations)
            {
                foreach (var assembly in assemblies.Where(Loaded.Add))
                {
                    foreach (var type in assembly.GetTypes().Where(t => !t.IsAbstract))
                    {
                        foreach (var expose in type.GetCustomAttributes<ExposeAttribute>(false))
                        {
                            var exposedType = expose.Type ?? type;
                            if (!Registrations.TryGetValue(exposedType, out var names))
                            {
                                Registrations[exposedType] = names = new Dictionary<string, Registration>();
                            }
                            names[expose.Name ?? type.Name] = new Registration { Implementation = type, IsSingleton = expose.IsSingleton };
                        }
                    }
                }
                IsLoaded = true;
            }
        }

        /// <summary>
        /// The attribute of type T on the first loaded assembly that carries one: the host's
        /// build settings (as MainActivity's assembly carries its HockeyApp id), or null.
        /// </summary>
        public static T FetchAssemblyAttribute<T>() where T : Attribute
        {
            lock (Registrations)
            {
                return Loaded.Select(a => a.GetCustomAttribute<T>()).FirstOrDefault(a => a != null);
            }
        }

        public static T Resolve<T>()
        {
            return (T)Resolve(typeof(T), null);
        }

        public static T Resolve<T>(string name)
        {
            return name == null ? default(T) : (T)Resolve(typeof(T), name);
        }

        static object Resolve(Type type, string name)
        {
            Registration registration = null;
            lock (Registrations)
            {
                if (Registrations.TryGetValue(type, out var names))
                {
                    registration = name == null ? names.Values.FirstOrDefault() : names.TryGetValue(name, out var named) ? named : null;
                }
            }

            if (registration == null)
            {
                // Only a plain class asked for by type alone is built without a registration.
                return name == null && !type.IsAbstract && !type.IsInterface && !type.IsValueType && type != typeof(string) ? Create(type) : null;
            }

            if (!registration.IsSingleton)
            {
                return Create(registration.Implementation);
            }

            lock (registration)
            {
                return registration.Instance ?? (registration.Instance = Create(registration.Implementation));
            }
        }

        static object Create(Type type)
        {
            var constructor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .OrderByDescending(c => c.GetParameters().Length)
                .First();
            var arguments = constructor.GetParameters().Select(p => Resolve(p.ParameterType, null)).ToArray();
            return constructor.Invoke(arguments);
        }
    }
}
