/*
 * Signature action naming the data source its strokes come from. It draws them in red (#FF0000) by
 * default.
 */
using FieldForce.Core;
using System.Xml.Linq;

namespace FieldForce.Model.Builder
{
    [Expose(typeof(ImageBuilderAction))]
    public class Signature : ImageBuilderAction
    {
        protected override void Configure(XElement definition)
        {
            DataSource = definition.AttributeValue("DataSource");
            Foreground = definition.AttributeValue("Foreground", "#FF0000");
            // The float default makes the thickness parse as a number, unlike the string-valued
            // attributes of Line and Rectangle.
            Thickness = definition.AttributeValue("Thickness", 2f);
        }

        public string DataSource { get; private set; }
        public string Foreground { get; private set; }
        public float Thickness { get; private set; }
    }
}
