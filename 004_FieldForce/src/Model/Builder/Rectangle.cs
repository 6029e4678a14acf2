/*
 * Rectangle action that draws inside the base X, Y, Width and Height. Its background, border
 * colour and border thickness stay unparsed strings with no defaults.
 */
using FieldForce.Core;
using System.Xml.Linq;

namespace FieldForce.Model.Builder
{
    [Expose(typeof(ImageBuilderAction))]
    public class Rectangle : ImageBuilderAction
    {
        protected override void Configure(XElement definition)
        {
            Background = definition.AttributeValue("Background");
            Border = definition.AttributeValue("Border");
            BorderThickness = definition.AttributeValue("BorderThickness");
        }

        public string Background { get; private set; }
        public string Border { get; private set; }
        public string BorderThickness { get; private set; }
    }
}
