/*
 * Adds a typed Item to a template and defines value equality on TemplateName plus Item, with
 * hashing and operators following the same rule.
 */
using System;
using System.Collections.Generic;

namespace FieldForce.Templates
{
    public class Template<T> : Template, IEquatable<Template<T>>
    {
        public T Item { get; set; }

        /// <summary>
        /// Objects of any other type become null through as, which gives false.
        /// </summary>
        public override bool Equals(object obj) => this.Equals(obj as Template<T>);

        public bool Equals(Template<T> other)
        {
            return other != null &&
                   TemplateName == other.TemplateName &&
                   EqualityComparer<object>.Default.Equals(Item, other.Item);
        }

        public override int GetHashCode()
        {
            int hashCode = 1055957942;
            // Mixes the same two fields that Equals compares, so equal templates hash alike.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(TemplateName);
            hashCode = hashCode * -1521134295 + EqualityComparer<object>.Default.GetHashCode(Item);
            return hashCode;
        }

        /// <summary>
        /// The default comparer handles null operands before it calls Equals.
        /// </summary>
        public static bool operator ==(Template<T> left, Template<T> right) => EqualityComparer<Template<T>>.Default.Equals(left, right);

        public static bool operator !=(Template<T> left, Template<T> right) => !(left == right);
        
    }
}
