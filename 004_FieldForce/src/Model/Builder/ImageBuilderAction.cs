/*
 * Turns one XML definition element into a configured drawing action for an image of known size.
 * LoadImageBuilderAction asks the container for an ImageBuilderAction keyed by the element's local
 * name. The private Configure then sets the shared view model, image size, script and placement.
 * Last, it calls the subclass's own Configure to read its extra attributes.
 */
using FieldForce.Core;
using FieldForce.ViewModels;
using System.Xml.Linq;
using Xamarin.Forms;

namespace FieldForce.Model.Builder
{
    public abstract class ImageBuilderAction
    {
        /// <summary>
        /// Load an ImageBuilderAction by the name of its definition element.
        /// </summary>
        public static ImageBuilderAction LoadImageBuilderAction(MessageProcessorViewModel messageProcessorViewModel, int width, int height, XElement definition)
        {
            // The element's local name, without its namespace, selects the concrete action, so a
            // Text element yields the Text subclass.
            var action = Container.Resolve<ImageBuilderAction>(definition.Name.LocalName);
            // If the resolve yields null, configuration is skipped and null is returned to the
            // caller.
            action?.Configure(messageProcessorViewModel, width, height, definition);
            return action;
        }

        /// <summary>
        /// Sets basic information and the default properties.
        /// </summary>
        private void Configure(MessageProcessorViewModel messageProcessorViewModel, int width, int height, XElement definition)
        {
            MessageProcessorViewModel = messageProcessorViewModel;
            ImageWidth = width;
            ImageHeight = height;
            Script = definition.AttributeValue("Script");
            X = definition.AttributeValue("X", 0);
            Y = definition.AttributeValue("Y", 0);
            // A missing Width or Height fills the image from X or Y to its edge: a 200 by 100
            // image with X 20 gives Width 180.
            Width = definition.AttributeValue("Width", ImageWidth - X);
            Height = definition.AttributeValue("Height", ImageHeight - Y);
            // The subclass hook runs last, so base properties such as Width and Height are already
            // set when it reads its own attributes.
            Configure(definition);
        }

        protected abstract void Configure(XElement definition);
        public int ImageWidth { get; private set; }
        public int ImageHeight { get; private set; }
        public MessageProcessorViewModel MessageProcessorViewModel { get; set; }
        public string Script { get; set; }
        public int X { get; private set; }
        public int Y { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
    }
}
