using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.Csv;
using FieldForce.Managers;
using FieldForce.Model;
using FieldForce.Model.Header;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.Controls
{
    /// <summary>
    /// A list of items: the items of "{DataSource}.ListItems", each shown by its layout (the
    /// header elements of ItemLayout, else those of the Items element itself) over its values
    /// ("{DataSource}.{index}."). Opening one shows the ItemTemplate form over the item's values;
    /// the add button opens that form over a new item (its index as IndexType gives), which joins
    /// the list when the form is left; an item's delete button removes it and its values.
    /// <code>
    /// &lt;Items DataSource="Rooms" Label="Rooms" EnableSearch="true"&gt;
    ///   &lt;ItemLayout&gt;&lt;Header DataSource="Name" /&gt;&lt;/ItemLayout&gt;
    ///   &lt;ItemTemplate Label="Room"&gt;...controls...&lt;/ItemTemplate&gt;
    /// &lt;/Items&gt;
    /// </code>
    /// HideAdd and HideDelete (both HideAddDelete when absent) hide those buttons; EnableSearch
    /// shows a search over the items' texts. AllowImport adds items from the rows of a picked CSV
    /// file (its header naming the fields); AllowAttach adds an item per picked photo or file, as
    /// an AttachFilesManager on the Items element attaches them.
    /// </summary>
    [Expose(typeof(Control))]
    public class Items : Control
    {
        ItemLayouts _itemLayouts;
        string _listItems;
        string _currentSearch;
        Layout[] _filteredLayouts = new Layout[0];

        public Items(Manager manager) : base(manager)
        {
            OpenItemCommand = new DebounceRelayCommand<Layout>(OpenItemAsync);
            CreateItemCommand = new DebounceRelayCommand(CreateItemAsync);
            DeleteItemCommand = new DebounceRelayCommand<Layout>(DeleteItemAsync);
            ClearSearchCommand = new RelayCommand(() => CurrentSearch = null);
            ImportCommand = new DebounceRelayCommand(ImportAsync);
            AttachCommand = new DebounceRelayCommand(() => new AttachFilesManager(Manager, MessageProcessor.MessageProcessorViewModel, MessageProcessor.ConfigurationPackage, Imdb, Prefix, Label, Definition, DataSource, IndexType).AttachAsync());
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            var hideAddDelete = Definition.AttributeValue("HideAddDelete", false);
            HideAdd = Definition.AttributeValue("HideAdd", hideAddDelete);
            HideDelete = Definition.AttributeValue("HideDelete", hideAddDelete);
            IndexType = Definition.AttributeValue("IndexType", IndexType.Identity);
            IsSearchEnabled = Definition.AttributeValue("EnableSearch", false);
            AllowImport = Definition.AttributeValue("AllowImport", false);
            AllowAttach = Definition.AttributeValue("AllowAttach", false);
            _itemLayouts = new ItemLayouts(this, DataSource, new LayoutDefinition(Definition.Element("ItemLayout") ?? Definition));
            CreateBinding(() => ListItems, DataSource + ".ListItems");
        }

        /// <summary>
        /// The list's key, prefixed, without ".ListItems".
        /// </summary>
        public string DataSource { get; private set; }

        public XElement ItemTemplate => Definition.Element("ItemTemplate");

        public bool HideAdd { get; private set; }

        public bool HideDelete { get; private set; }

        public IndexType IndexType { get; private set; }

        public bool IsSearchEnabled { get; private set; }

        /// <summary>
        /// Whether the import button shows (AllowImport).
        /// </summary>
        public bool AllowImport { get; private set; }

        public ICommand ImportCommand { get; }

        /// <summary>
        /// Whether the attach button shows (AllowAttach).
        /// </summary>
        public bool AllowAttach { get; private set; }

        public ICommand AttachCommand { get; }

        /// <summary>
        /// The items' indexes, comma-separated: the Imdb value of "{DataSource}.ListItems".
        /// </summary>
        public string ListItems
        {
            get => _listItems;
            set
            {
                if (SetProperty(ref _listItems, value) && _itemLayouts.Update(value))
                    UpdateFilteredLayouts();
            }
        }

        /// <summary>
        /// The layouts of the items, in the list's order.
        /// </summary>
        public Layout[] Layouts => _itemLayouts?.Layouts ?? new Layout[0];

        /// <summary>
        /// The text searched for among the items' texts.
        /// </summary>
        public string CurrentSearch
        {
            get => _currentSearch;
            set
            {
                if (SetProperty(ref _currentSearch, value))
                    UpdateFilteredLayouts();
            }
        }

        /// <summary>
        /// The layouts of the items that match CurrentSearch.
        /// </summary>
        public Layout[] FilteredLayouts
        {
            get => _filteredLayouts;
            private set => SetProperty(ref _filteredLayouts, value);
        }

        /// <summary>
        /// Shows the ItemTemplate form over the values of the item of the layout given.
        /// </summary>
        public ICommand OpenItemCommand { get; }

        public ICommand CreateItemCommand { get; }

        /// <summary>
        /// Removes the item of the layout given, once the user agrees.
        /// </summary>
        public ICommand DeleteItemCommand { get; }

        public ICommand ClearSearchCommand { get; }

        void UpdateFilteredLayouts()
        {
            var filtered = Layouts.Where(l => ItemLayouts.Matches(l, CurrentSearch)).ToArray();
            if (!ArraysEqual(filtered, FilteredLayouts))
                FilteredLayouts = filtered;
        }

        async Task OpenItemAsync(Layout layout)
        {
            var viewModel = MessageProcessor.MessageProcessorViewModel;
            var processor = await MessageProcessors.MessageProcessor.LoadMessageProcessorAsync(viewModel, ItemTemplate, layout.Prefix, MessageProcessor.ConfigurationPackage, Imdb);
            await viewModel.NavigateFormAsync(processor, false);
        }

        /// <summary>
        /// Without an ItemTemplate the new item joins the list at once.
        /// </summary>
        async Task CreateItemAsync()
        {
            var indexes = ListItems.CsvSplit(StringSplitOptions.RemoveEmptyEntries).ToList();
            indexes.Add(indexes.GetNextIndex(IndexType));
            if (ItemTemplate == null)
            {
                ListItems = indexes.Join();
                return;
            }
            try
            {
                // The form works on a layer that reaches the job's values when it is left, list
                // and all, so the item is listed once it has its values.
                var viewModel = MessageProcessor.MessageProcessorViewModel;
                var imdb = new Imdb(viewModel, Imdb);
                imdb[DataSource + ".ListItems"] = indexes.Join();
                var processor = await MessageProcessors.MessageProcessor.LoadMessageProcessorAsync(viewModel, ItemTemplate, _itemLayouts.FetchPrefix(indexes.Last()), MessageProcessor.ConfigurationPackage, imdb);
                await viewModel.NavigateFormAsync(processor, true);
            }
            catch (Exception ex)
            {
                Manager.Log(ex, DataSource);
                await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToOpenItem");
            }
        }

        /// <summary>
        /// Each row of the picked CSV file after its header becomes a new item, its values under
        /// the header's field names.
        /// </summary>
        async Task ImportAsync()
        {
            try
            {
                using (var file = await Manager.PickFileAsync(".csv"))
                {
                    if (file == null)
                        return;
                    using (var csv = new CsvParser(new StreamReader(file.Stream)))
                    {
                        var fields = csv.Read() ?? new string[0];
                        var indexes = ListItems.CsvSplit(StringSplitOptions.RemoveEmptyEntries).ToList();
                        var imdb = new Imdb(MessageProcessor.MessageProcessorViewModel, Imdb);
                        for (var row = csv.Read(); row != null; row = csv.Read())
                        {
                            indexes.Add(indexes.GetNextIndex(IndexType));
                            for (var i = 0; i < fields.Length && i < row.Length; i++)
                                imdb[_itemLayouts.FetchPrefix(indexes.Last()) + fields[i]] = row[i];
                        }
                        imdb[DataSource + ".ListItems"] = indexes.Join();
                        imdb.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                Manager.Log(ex, DataSource);
                await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToLoadFile");
            }
        }

        async Task DeleteItemAsync(Layout layout)
        {
            if (layout == null || HideDelete)
                return;
            if (!await Manager.DisplayLocalisedQueryAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.ItemRemove", "Messages.Yes", "Messages.No"))
                return;
            await Manager.BeginInvokeOnMainThreadAsync(() =>
            {
                // Out of the list first, so its row is gone before its values.
                ListItems = ListItems.CsvSplit(StringSplitOptions.RemoveEmptyEntries).Where(i => i.Trim() != layout.Id).Join();
                foreach (var key in Imdb.GetKeys(layout.Prefix))
                    Imdb.Remove(key);
            });
        }

        public override void Dispose()
        {
            base.Dispose();
            _itemLayouts?.Dispose();
        }
    }
}
