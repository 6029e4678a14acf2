/*
 * Reads the top-level image-building element. It takes the output settings from attributes (size
 * defaults to 0 by 0, format to Png, Base64 generation to off, location to "Images"), then turns
 * each child element into an action. Every child action is given this builder's view model and
 * image size.
 */
using System.Linq;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.ViewModels;

namespace FieldForce.Model.Builder
{
    public class ImageBuilder
    {
        public ImageBuilder(MessageProcessorViewModel messageProcessorViewModel, XElement definition)
        {
            MessageProcessorViewModel = messageProcessorViewModel;

            DataSource = definition.AttributeValue("DataSource");
            Width = definition.AttributeValue("Width", 0);
            Height = definition.AttributeValue("Height", 0);
            Background = definition.AttributeValue("Background", "#00FFFFFF");
            Format = definition.AttributeValue("Format", ImageFormat.Png);
            GenerateBase64 = definition.AttributeValue("GenerateBase64", false);
            Location = definition.AttributeValue("Location", "Images");
            // This must stay after the assignments above: ToArray runs the lambda straight away,
            // and the lambda reads MessageProcessorViewModel, Width and Height. If the line moved
            // earlier, the children would get null and 0 instead.
            Actions = definition.Elements().Select(e => ImageBuilderAction.LoadImageBuilderAction(MessageProcessorViewModel, Width, Height, e)).ToArray();
        }

        public MessageProcessorViewModel MessageProcessorViewModel { get; }
        public string DataSource { get; }
        public int Width { get; }
        public int Height { get; }
        public string Background { get; }
        public ImageFormat Format { get; }
        public bool GenerateBase64 { get; }
        public string Location { get; }

        public ImageBuilderAction[] Actions { get; }
    }
}
