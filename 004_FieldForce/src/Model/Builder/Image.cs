/*
 * Reads an image drawing step from XML: a LocalImage name, a DataSource name and a Stretch mode
 * that falls back to Uniform. Because the setters are private, only Configure assigns these
 * values.
 */
using FieldForce.Core;
using System.Xml.Linq;

namespace FieldForce.Model.Builder
{
    [Expose(typeof(ImageBuilderAction))]
    public class Image : ImageBuilderAction
    {
        protected override void Configure(XElement definition)
        {
            LocalImage = definition.AttributeValue("LocalImage");
            DataSource = definition.AttributeValue("DataSource");
            Stretch = definition.AttributeValue("Stretch", Model.Stretch.Uniform);
        }

        public string LocalImage { get; private set; }
        public string DataSource { get; private set; }
        public Stretch Stretch { get; private set; }
    }
}
