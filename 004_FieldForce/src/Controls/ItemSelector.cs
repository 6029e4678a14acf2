using System;
using System.Linq;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Model.Header;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.Controls
{
    /// <summary>
    /// Picks items of a list: the items of "{ItemsDataSource}.ListItems" are buttons, each shown by
    /// its layout (the header elements of ItemLayout, else those of the ItemSelector element
    /// itself) over its values; a tap selects or unselects one. The selection is a list of its
    /// own, "{DataSource}.ListItems": the indexes of the chosen items, in the items' order (their
    /// values stay under ItemsDataSource). With EnableSingleSelection one item at most is chosen;
    /// otherwise buttons select all and none. EnableSearch shows a search over the items' texts.
    /// <code>
    /// &lt;ItemSelector DataSource="Painted" ItemsDataSource="Rooms" Label="Rooms to paint"&gt;
    ///   &lt;ItemLayout&gt;&lt;Header DataSource="Name" /&gt;&lt;/ItemLayout&gt;
    /// &lt;/ItemSelector&gt;
    /// </code>
    /// An item that leaves the list leaves the selection.
    /// </summary>
    [Expose(typeof(Control))]
    public class ItemSelector : Control
    {
        ItemLayouts _itemLayouts;
        string _listItems;
        string _itemsValue;
        string _currentSearch;
        Layout[] _filteredLayouts = new Layout[0];

        public ItemSelector(Manager manager) : base(manager)
        {
            ToggleItemCommand = new RelayCommand<string>(ToggleItem);
            SelectAllCommand = new RelayCommand(() => ItemsValue = Layouts.Select(l => l.Id).Join());
            RemoveAllCommand = new RelayCommand(() => ItemsValue = string.Empty);
            ClearSearchCommand = new RelayCommand(() => CurrentSearch = null);
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            ItemsDataSource = PrefixDataSource(Definition.AttributeValue("ItemsDataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            EnableSingleSelection = Definition.AttributeValue("EnableSingleSelection", false);
            IsSearchEnabled = Definition.AttributeValue("EnableSearch", false);
            _itemLayouts = new ItemLayouts(this, ItemsDataSource, new LayoutDefinition(Definition.Element("ItemLayout") ?? Definition));
            CreateBinding(() => ListItems, ItemsDataSource + ".ListItems");
            CreateBinding(() => ItemsValue, DataSource + ".ListItems");
        }

        /// <summary>
        /// The selection's list key, prefixed, without ".ListItems".
        /// </summary>
        public string DataSource { get; private set; }

        /// <summary>
        /// The key of the list whose items are offered, prefixed, without ".ListItems".
        /// </summary>
        public string ItemsDataSource { get; private set; }

        public bool EnableSingleSelection { get; private set; }

        public bool IsSearchEnabled { get; private set; }

        /// <summary>
        /// The indexes of the items offered, comma-separated: the Imdb value of
        /// "{ItemsDataSource}.ListItems".
        /// </summary>
        public string ListItems
        {
            get => _listItems;
            set
            {
                if (!SetProperty(ref _listItems, value) || !_itemLayouts.Update(value))
                    return;
                UpdateFilteredLayouts();
                if (!IsInitialising && Selected.Except(Layouts.Select(l => l.Id)).Any())
                    ItemsValue = Selected.Where(id => Layouts.Any(l => l.Id == id)).Join();
            }
        }

        /// <summary>
        /// The indexes of the chosen items, comma-separated: the Imdb value of
        /// "{DataSource}.ListItems".
        /// </summary>
        public string ItemsValue
        {
            get => _itemsValue;
            set => SetProperty(ref _itemsValue, value);
        }

        /// <summary>
        /// The layouts of the items offered, in the list's order.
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
        /// Chooses the item of the index given, or leaves it out when it is chosen.
        /// </summary>
        public ICommand ToggleItemCommand { get; }

        public ICommand SelectAllCommand { get; }

        public ICommand RemoveAllCommand { get; }

        public ICommand ClearSearchCommand { get; }

        string[] Selected => ItemsValue.CsvSplit(StringSplitOptions.RemoveEmptyEntries).Select(i => i.Trim()).ToArray();

        /// <summary>
        /// Whether the item of that index is chosen.
        /// </summary>
        public bool IsSelected(string id) => Selected.Contains(id);

        void UpdateFilteredLayouts()
        {
            var filtered = Layouts.Where(l => ItemLayouts.Matches(l, CurrentSearch)).ToArray();
            if (!ArraysEqual(filtered, FilteredLayouts))
                FilteredLayouts = filtered;
        }

        void ToggleItem(string id)
        {
            if (id == null)
                return;
            var selected = Selected;
            if (EnableSingleSelection)
            {
                ItemsValue = selected.Contains(id) ? string.Empty : id;
                return;
            }
            var chosen = selected.Contains(id) ? selected.Except(new[] { id }) : selected.Union(new[] { id });
            // In the items' order; a chosen index no longer among them stays at the end.
            ItemsValue = Layouts.Select(l => l.Id).Where(i => chosen.Contains(i)).Union(chosen).Join();
        }

        public override void Dispose()
        {
            base.Dispose();
            _itemLayouts?.Dispose();
        }
    }
}
