using System;

namespace FieldForce.Core
{
    /// <summary>
    /// Registers a class with the Container under an exposed type and a name (the class name when
    /// none is given). A class may carry several; a singleton is created once and shared.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ExposeAttribute : Attribute
    {
        public ExposeAttribute()
        {
        }

        public ExposeAttribute(Type type, bool isSingleton = false)
            : this(type, null, isSingleton)
        {
        }

        public ExposeAttribute(Type type, string name, bool isSingleton = false)
        {
            Type = type;
            Name = name;
            IsSingleton = isSingleton;
        }

        public Type Type { get; }

        public string Name { get; }

        public bool IsSingleton { get; set; }
    }
}
