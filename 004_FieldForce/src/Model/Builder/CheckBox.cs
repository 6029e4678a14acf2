/*
 * Reads a check-box drawing step from its XML definition. It takes the DataSource name, a
 * Foreground colour that falls back to "#000000", and a Thickness that falls back to 2. The
 * private setters leave Configure as the only place these values are set.
 */
using FieldForce.Core;
using System.Xml.Linq;

namespace FieldForce.Model.Builder
{
    [Expose(typeof(ImageBuilderAction))]
    public class CheckBox : ImageBuilderAction
    {
        protected override void Configure(XElement definition)
        {
            DataSource = definition.AttributeValue("DataSource");
            Foreground = definition.AttributeValue("Foreground", "#000000");
            Thickness = definition.AttributeValue("Thickness", 2.0f);
        }

        public string DataSource { get; private set; }
        public string Foreground { get; private set; }
        public float Thickness { get; private set; }
    }
}
