using FieldForce.Controls;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.ControlBindings
{
    /// <summary>
    /// One item of an Items control, shown by its layout.
    /// </summary>
    public class Item
    {
        public Items Items { get; set; }

        public Layout Layout { get; set; }
    }
}
