/*
 * Turns each child element of the definition into a nested action, in document order, and keeps
 * them in Actions. The inherited view model, ImageWidth and ImageHeight must already be set when
 * Configure runs.
 */
using FieldForce.Core;
using System.Linq;
using System.Xml.Linq;
using Xamarin.Forms;

namespace FieldForce.Model.Builder
{
    [Expose(typeof(ImageBuilderAction))]
    public class Group : ImageBuilderAction
    {
        protected override void Configure(XElement definition)
        {
            Actions = definition.Elements().Select(e => ImageBuilderAction.LoadImageBuilderAction(MessageProcessorViewModel, ImageWidth, ImageHeight, e)).ToArray();
        }

        public ImageBuilderAction[] Actions { get; private set; }
    }
}
