/*
 * QR code action holding the content to encode and a foreground colour, which defaults to black
 * (#000000) when the attribute is absent.
 */
using FieldForce.Core;
using System.Xml.Linq;

namespace FieldForce.Model.Builder
{
    [Expose(typeof(ImageBuilderAction))]
    public class QRCode : ImageBuilderAction
    {
        protected override void Configure(XElement definition)
        {
            Content = definition.AttributeValue("Content");
            Foreground = definition.AttributeValue("Foreground", "#000000");
        }

        public string Content { get; private set; }
        public string Foreground { get; private set; }
    }
}
