using FieldForce.Core;
using FieldForce.Model.Header;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.Controls
{
    /// <summary>
    /// A <see cref="DataQuery"/> whose button shows the header layout of its element (so it can
    /// show the values found, e.g. "{Supplier.Name}") instead of a label.
    /// </summary>
    [Expose(typeof(Control))]
    public class DataQuerySearch : DataQuery
    {
        public DataQuerySearch(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            base.Initialise();
            InvertColor = Definition.AttributeValue("InvertColor", false);
            Layout = new Layout(Manager, m => ((Manager)m).CurrentLocalisation, Manager, MessageProcessor.MessageProcessorViewModel.Message, Imdb, Definition.AttributeValue("Id"), Prefix, new LayoutDefinition(Definition), MessageProcessor);
        }

        public Layout Layout { get; private set; }

        public bool InvertColor { get; private set; }

        public override void Dispose()
        {
            Layout?.Dispose();
            base.Dispose();
        }
    }
}
