using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using FieldForce.Core;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.Controls
{
    /// <summary>
    /// A list of items; opening one shows the ItemTemplate form over the item's values.
    /// </summary>
    public class Items : Control
    {
        public Items(Manager manager) : base(manager)
        {
            OpenItemCommand = new DebounceRelayCommand<Layout>(OpenItemAsync);
        }

        public ICommand OpenItemCommand { get; }

        public XElement ItemTemplate => Definition.Element("ItemTemplate");

        async Task OpenItemAsync(Layout layout)
        {
            var viewModel = MessageProcessor.MessageProcessorViewModel;
            var processor = await MessageProcessors.MessageProcessor.LoadMessageProcessorAsync(viewModel, ItemTemplate, layout.Prefix, MessageProcessor.ConfigurationPackage, Imdb);
            await viewModel.NavigateFormAsync(processor, false);
        }
    }
}
