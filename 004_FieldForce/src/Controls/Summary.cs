using FieldForce.Core;
using FieldForce.Model.Header;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.Controls
{
    /// <summary>
    /// A read-only summary of the message's values, laid out by the header elements (Header,
    /// Label, Shape, Image, ...) inside the control's element.
    /// </summary>
    [Expose(typeof(Control))]
    public class Summary : Control
    {
        public Summary(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            Layout = new Layout(Manager, m => ((Manager)m).CurrentLocalisation, Manager, MessageProcessor.MessageProcessorViewModel.Message, Imdb, Definition.AttributeValue("Id"), Prefix, new LayoutDefinition(Definition), MessageProcessor);
        }

        public Layout Layout { get; private set; }

        public override void Dispose()
        {
            Layout?.Dispose();
            base.Dispose();
        }
    }
}
