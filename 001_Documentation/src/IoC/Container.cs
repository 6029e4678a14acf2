using System;
using System.Collections.Generic;

namespace Documentation.IoC
{
    /// <summary>
    /// Registers the implementation of each interface the generator uses and makes a new instance
    /// of it for every Resolve, since each document, snippet and picture needs its own.
    /// </summary>
    public class Container
    {
        #region Fields
        private readonly Dictionary<Type, Type> registrations = new Dictionary<Type, Type>();
        #endregion

        #region Properties
        /// <summary>
        /// The container DocumentGenerator.Initialise registers in.
        /// </summary>
        public static Container Default { get; } = new Container();
        #endregion

        #region Methods
        /// <summary>
        /// Makes TImplementation the type resolved for TInterface; a later call replaces it.
        /// </summary>
        public void Register<TInterface, TImplementation>() where TImplementation : TInterface
        {
            lock (registrations)
            {
                registrations[typeof(TInterface)] = typeof(TImplementation);
            }
        }

        /// <summary>
        /// A new instance of the type registered for T.
        /// </summary>
        public T Resolve<T>()
        {
            Type implementation;
            lock (registrations)
            {
                if (!registrations.TryGetValue(typeof(T), out implementation))
                {
                    throw new InvalidOperationException($"Nothing is registered for {typeof(T).Name}: call DocumentGenerator.Initialise first");
                }
            }
            return (T)Activator.CreateInstance(implementation);
        }
        #endregion
    }
}
