using System;
using FieldForce.Controls;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.ControlBindings
{
    /// <summary>
    /// One item of an Items control, shown by its layout. Equal when both members are the same, so
    /// that a row made again for the same item keeps its view.
    /// </summary>
    public class Item : IEquatable<Item>
    {
        public Items Items { get; set; }

        public Layout Layout { get; set; }

        public override bool Equals(object obj) => Equals(obj as Item);

        public bool Equals(Item other) => other != null && Items == other.Items && Layout == other.Layout;

        public override int GetHashCode() => (Items, Layout).GetHashCode();
    }
}
