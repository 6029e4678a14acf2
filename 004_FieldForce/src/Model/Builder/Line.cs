/*
 * Line action that keeps its stroke and both endpoints exactly as the attribute strings give them.
 * It is marked with Expose for ImageBuilderAction so the loader can resolve it.
 */
using FieldForce.Core;
using System.Xml.Linq;

namespace FieldForce.Model.Builder
{
    [Expose(typeof(ImageBuilderAction))]
    public class Line : ImageBuilderAction
    {
        protected override void Configure(XElement definition)
        {
            Stroke = definition.AttributeValue("Stroke");
            StrokeThickness = definition.AttributeValue("StrokeThickness");
            // No defaults are passed here, so an absent endpoint attribute is left to the
            // AttributeValue overload that takes no default.
            X1 = definition.AttributeValue("X1");
            Y1 = definition.AttributeValue("Y1");
            X2 = definition.AttributeValue("X2");
            Y2 = definition.AttributeValue("Y2");
        }

        public string Stroke { get; private set; }
        public string StrokeThickness { get; private set; }
        public string X1 { get; set; }
        public string Y1 { get; set; }
        public string X2 { get; set; }
        public string Y2 { get; set; }
    }
}
