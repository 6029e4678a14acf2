/*
 * Text action that reads its string from the Text attribute into Content, together with typed font
 * and layout settings. Each setting has a default, so a bare element still renders.
 */
using FieldForce.Core;
using System.Xml.Linq;

namespace FieldForce.Model.Builder
{
    [Expose(typeof(ImageBuilderAction))]
    public class Text : ImageBuilderAction
    {
        protected override void Configure(XElement definition)
        {
            // The attribute is named Text, not Content, so a definition must use Text="..." for
            // the string to appear.
            Content = definition.AttributeValue("Text");
            // Passing enum and primitive defaults makes each value parse to that type. Missing
            // values give no wrapping, size 12, regular weight, top-left alignment and black text.
            Wrapping = definition.AttributeValue("Wrapping", Wrapping.None);
            FontSize = definition.AttributeValue("FontSize", 12f);
            IsBold = definition.AttributeValue("IsBold", false);
            IsItalic = definition.AttributeValue("IsItalic", false);
            VerticalAlignment = definition.AttributeValue("VerticalAlignment", VerticalAlignment.Top);
            TextAlignment = definition.AttributeValue("TextAlignment", HorizontalAlignment.Left);
            Foreground = definition.AttributeValue("Foreground", "#000000");
        }

        public string Content { get; private set; }
        public Wrapping Wrapping { get; private set; }
        public float FontSize { get; private set; }
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public VerticalAlignment VerticalAlignment { get; private set; }
        public HorizontalAlignment TextAlignment { get; private set; }
        public string Foreground { get; private set; }
    }
}
