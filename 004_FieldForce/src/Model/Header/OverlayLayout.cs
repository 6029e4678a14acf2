/*
 * OverlayLayout pairs a built Layout with a size and barcode frame colours and thickness, and
 * raises NotifyChanged on request. OverlayLayoutDefinition carries the same values, holding a
 * LayoutDefinition in place of a Layout.
 */
using System;

using Xamarin.Forms;

namespace FieldForce.Model.Header
{
    public class OverlayLayout
    {
        public Layout Layout { get; set; }

        public int Width { get; set; }
        public int Height { get; set; }

        public Color BarcodeBackground { get; set; }
        public Color BarcodeBorder { get; set; }
        public float BarcodeBorderThickness { get; set; }

        public event EventHandler NotifyChanged;

        /// <summary>
        /// Listeners hear only when Notify is called, because setting a property raises nothing.
        /// With no subscribers the call does nothing.
        /// </summary>
        public void Notify()
        {
            NotifyChanged?.Invoke(this, new EventArgs());
        }
    }

    public class OverlayLayoutDefinition
    {
        public string Test { get; set; }
        public LayoutDefinition LayoutDefinition { get; set; }

        public int Width { get; set; }
        public int Height { get; set; }

        public Color BarcodeBackground { get; set; }
        public Color BarcodeBorder { get; set; }
        public float BarcodeBorderThickness { get; set; }
    }
}
