using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Model.Header;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.Controls
{
    /// <summary>
    /// The items of the list DataSource ("{DataSource}.ListItems") side by side, each shown by
    /// the header layout of the Headers element over its values ("{DataSource}.{index}.");
    /// tapping one opens the ItemTemplate form over a copy of the values, kept when the form is
    /// left. The add button (unless HideAdd) adds an item and opens it; an item's delete button
    /// (unless HideDelete) removes it and its values after asking, then runs the ItemTemplate's
    /// UpdateScript. FrozenItem names the item (its index, {fields} merged) pinned before the
    /// others; FilterValue ({fields} merged) is the index of the item to highlight. EnableSearch
    /// shows a search over the items' values; HideHeader hides the label and add button.
    /// </summary>
    [Expose(typeof(Control))]
    public class HorizontalItems : Control
    {
        string _listItems;
        string _filterValue;
        Layout _frozenLayout;
        LayoutDefinition _layoutDefinition;
        Dictionary<string, Layout> _layouts = new Dictionary<string, Layout>();

        public HorizontalItems(Manager manager) : base(manager)
        {
            CreateItemCommand = new DebounceRelayCommand(CreateItemAsync);
            OpenItemCommand = new DebounceRelayCommand<Layout>(OpenItemAsync);
            DeleteItemCommand = new DebounceRelayCommand<Layout>(DeleteItemAsync);
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            ItemTemplate = Definition.Element("ItemTemplate");
            HideHeader = Definition.AttributeValue("HideHeader", false);
            HideAdd = Definition.AttributeValue("HideAdd", false);
            HideDelete = Definition.AttributeValue("HideDelete", false);
            IndexType = Definition.AttributeValue("IndexType", IndexType.Identity);
            LayoutAdaptor = new LayoutAdaptor(Definition.AttributeValue("EnableSearch", false));
            var headers = Definition.Element("Headers");
            _layoutDefinition = headers == null ? new LayoutDefinition() : new LayoutDefinition(headers);
            CreateBinding(() => ListItems, $"{DataSource}.ListItems");
            AttachDelay(UpdateFromImdb);
            UpdateFromImdb();
        }

        public string DataSource { get; private set; }

        public XElement ItemTemplate { get; private set; }

        public bool HideHeader { get; private set; }

        public bool HideAdd { get; private set; }

        public bool HideDelete { get; private set; }

        public IndexType IndexType { get; private set; }

        public LayoutAdaptor LayoutAdaptor { get; private set; }

        public ICommand CreateItemCommand { get; }

        /// <summary>
        /// Runs with the item's layout.
        /// </summary>
        public ICommand OpenItemCommand { get; }

        /// <summary>
        /// Runs with the item's layout.
        /// </summary>
        public ICommand DeleteItemCommand { get; }

        /// <summary>
        /// The items' indexes, comma-separated; setting it makes the items' layouts.
        /// </summary>
        public string ListItems
        {
            get => _listItems;
            set
            {
                if (SetProperty(ref _listItems, value))
                    UpdateLayouts();
            }
        }

        /// <summary>
        /// The index of the item to highlight.
        /// </summary>
        public string FilterValue
        {
            get => _filterValue;
            private set => SetProperty(ref _filterValue, value);
        }

        /// <summary>
        /// The layout of the item pinned before the others; null when none is.
        /// </summary>
        public Layout FrozenLayout
        {
            get => _frozenLayout;
            private set
            {
                if (SetProperty(ref _frozenLayout, value))
                    RaisePropertyChanged(() => HasFrozenLayout);
            }
        }

        public bool HasFrozenLayout => FrozenLayout != null;

        string[] Indexes => ListItems.CsvSplit(StringSplitOptions.RemoveEmptyEntries).Select(i => i.Trim()).ToArray();

        void UpdateFromImdb()
        {
            FilterValue = Imdb.Merge(Prefix, Definition.AttributeValue("FilterValue"));
            var frozen = Imdb.Merge(Prefix, Definition.AttributeValue("FrozenItem"));
            FrozenLayout = frozen != null && _layouts.TryGetValue(frozen, out var layout) ? layout : null;
            LayoutAdaptor.Layouts = Indexes.Distinct().Where(_layouts.ContainsKey).Select(i => _layouts[i]).Where(l => l != FrozenLayout).ToArray();
        }

        /// <summary>
        /// A layout per item, in the list's order; an item's layout is kept while it stays.
        /// </summary>
        void UpdateLayouts()
        {
            var layouts = new Dictionary<string, Layout>();
            foreach (var index in Indexes.Distinct())
            {
                if (!_layouts.TryGetValue(index, out var layout))
                    layout = new Layout(Manager, m => ((Manager)m).CurrentLocalisation, Manager, MessageProcessor.MessageProcessorViewModel.Message, Imdb, index, $"{DataSource}.{index}.", _layoutDefinition, MessageProcessor);
                layouts[index] = layout;
            }
            foreach (var gone in _layouts.Where(l => !layouts.ContainsKey(l.Key)))
                gone.Value.Dispose();
            _layouts = layouts;
            UpdateFromImdb();
        }

        async Task CreateItemAsync()
        {
            var index = Indexes.GetNextIndex(IndexType);
            ListItems = Indexes.Concat(new[] { index }).Join(",");
            await OpenItemAsync(_layouts[index]);
        }

        async Task OpenItemAsync(Layout layout)
        {
            var viewModel = MessageProcessor.MessageProcessorViewModel;
            try
            {
                var imdb = new Imdb(viewModel, Imdb, true);
                var processor = await MessageProcessors.MessageProcessor.LoadMessageProcessorAsync(viewModel, ItemTemplate, layout.Prefix, MessageProcessor.ConfigurationPackage, imdb);
                await viewModel.NavigateFormAsync(processor, true);
            }
            catch (Exception ex)
            {
                Manager.Log(ex, layout.Prefix ?? string.Empty);
                await Manager.DisplayLocalisedAlertAsync(viewModel.CurrentLocalisation, "Messages.FailedToOpenItem");
            }
        }

        async Task DeleteItemAsync(Layout layout)
        {
            var viewModel = MessageProcessor.MessageProcessorViewModel;
            try
            {
                if (!await Manager.DisplayLocalisedQueryAsync(viewModel.CurrentLocalisation, "Messages.ItemRemove", "Messages.Yes", "Messages.No"))
                    return;
                foreach (var key in Imdb.GetKeys(layout.Prefix))
                    Imdb[key] = null;
                ListItems = Indexes.Where(i => i != layout.Id).Join(",");
                await viewModel.ExecuteScriptAsync(ItemTemplate, "UpdateScript", Imdb, Prefix);
            }
            catch (Exception ex)
            {
                Manager.Log(ex, layout.Prefix ?? string.Empty);
                await Manager.DisplayLocalisedAlertAsync(viewModel.CurrentLocalisation, "Messages.FailedToDeleteItem");
            }
        }

        public override void Dispose()
        {
            foreach (var layout in _layouts.Values)
                layout.Dispose();
            _layouts.Clear();
            base.Dispose();
        }
    }
}
