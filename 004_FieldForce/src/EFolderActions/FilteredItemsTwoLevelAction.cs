using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.MessageProcessors;
using Xamarin.Forms;

namespace FieldForce.EFolderActions
{
    /// <summary>
    /// An entry of the e-folder's menu over the items of a list in the job's values; while a
    /// filter applies, the items that pass it are rows under the entry (with the filters' texts
    /// above them). Executing the entry shows the list as a whole (its Items element, an
    /// <see cref="ItemsMessageProcessor"/>); executing an item's row shows the form of the
    /// ItemTemplate (the form itself, as OpenForm reads it) over that item's values (prefix
    /// "{list}.{index}.").
    /// <code>
    /// &lt;FilteredItemsTwoLevelAction Id="Rooms" Label="Rooms" ItemLabel="{Name}" ItemNumber="{Windows}"&gt;
    ///   &lt;Items DataSource="Rooms" Label="Rooms"&gt;
    ///     &lt;Filter DataSource="Floor" Value="{Floor}" Label="Floor {Floor}" /&gt;
    ///   &lt;/Items&gt;
    ///   &lt;ItemTemplate Label="Room {Name}"&gt;...controls...&lt;/ItemTemplate&gt;
    /// &lt;/FilteredItemsTwoLevelAction&gt;
    /// </code>
    /// Items is read as <see cref="ItemList"/> says, under the e-folder's prefix. ItemLabel and
    /// ItemNumber are merged over each item's values for its row's text (the item's index when
    /// absent) and badge. The rows follow the job's values as they change.
    /// </summary>
    [Expose(typeof(EFolderAction))]
    public class FilteredItemsTwoLevelAction : EFolderAction
    {
        bool _hasFilter;
        string[] _filterFields = new string[0];
        ChildItem[] _childItems = new ChildItem[0];
        string _parentNumber;

        public FilteredItemsTwoLevelAction()
        {
            ExecuteChildCommand = new DebounceRelayCommand<ChildItem>(ExecuteChildAsync);
        }

        /// <summary>
        /// Whether a filter applies; the item rows are shown only then.
        /// </summary>
        public bool HasFilter
        {
            get => _hasFilter;
            private set => SetProperty(ref _hasFilter, value);
        }

        /// <summary>
        /// The texts of the filters that apply.
        /// </summary>
        public string[] FilterFields
        {
            get => _filterFields;
            private set => SetProperty(ref _filterFields, value);
        }

        /// <summary>
        /// The items that pass the filters, in the list's order.
        /// </summary>
        public ChildItem[] ChildItems
        {
            get => _childItems;
            private set => SetProperty(ref _childItems, value);
        }

        /// <summary>
        /// The entry's badge: how many items pass the filters; none when no item does.
        /// </summary>
        public string ParentNumber
        {
            get => _parentNumber;
            private set => SetProperty(ref _parentNumber, value);
        }

        public ICommand ExecuteChildCommand { get; }

        XElement ItemTemplate => Definition.Element("ItemTemplate");

        protected override void Initialise()
        {
            Update();
            var pending = false;
            EFolderMessageProcessor.Imdb.Attach(this, () =>
            {
                if (pending)
                    return;
                pending = true;
                Device.BeginInvokeOnMainThread(() =>
                {
                    pending = false;
                    try
                    {
                        Update();
                    }
                    catch (Exception ex)
                    {
                        Manager.Log(ex);
                    }
                });
            });
        }

        /// <summary>
        /// Reads the list and its filters again from the job's values.
        /// </summary>
        void Update()
        {
            var imdb = EFolderMessageProcessor.Imdb;
            var items = new ItemList(imdb, EFolderMessageProcessor.Prefix, Definition.Element("Items"));
            var itemLabel = Definition.AttributeValue("ItemLabel");
            var itemNumber = Definition.AttributeValue("ItemNumber");
            var childItems = items.FilteredIterations.Select(prefix => new ChildItem
            {
                Id = prefix,
                Prefix = prefix,
                Label = imdb.Merge(prefix, itemLabel, items.FetchIndex(prefix)),
                Number = imdb.Merge(prefix, itemNumber),
                Indent = Indent + 1
            }).ToArray();

            if (!ArraysEqual(FilterFields, items.FilterFields))
                FilterFields = items.FilterFields;
            if (!ArraysEqual(ChildItems, childItems))
                ChildItems = childItems;
            ParentNumber = childItems.Length > 0 ? childItems.Length.ToString(CultureInfo.InvariantCulture) : null;
            HasFilter = items.HasFilter;
        }

        public override async Task ExecuteAsync()
        {
            var processor = await MessageProcessor.LoadMessageProcessorAsync(EFolderMessageProcessor.MessageProcessorViewModel, Definition.Element("Items"), EFolderMessageProcessor.Prefix, EFolderMessageProcessor.ConfigurationPackage, EFolderMessageProcessor.Imdb);
            await Manager.BeginInvokeOnMainThreadAsync(() => EFolderMessageProcessor.Show(this, processor));
        }

        async Task ExecuteChildAsync(ChildItem childItem)
        {
            var processor = await MessageProcessor.LoadMessageProcessorAsync(EFolderMessageProcessor.MessageProcessorViewModel, ItemTemplate, childItem.Prefix, EFolderMessageProcessor.ConfigurationPackage, EFolderMessageProcessor.Imdb);
            await Manager.BeginInvokeOnMainThreadAsync(() => EFolderMessageProcessor.Show(this, processor, childItem.Id));
        }

        /// <summary>
        /// An item's row under the entry. Equal when all its members are, so that rows read again
        /// unchanged are kept.
        /// </summary>
        public class ChildItem : IEquatable<ChildItem>
        {
            /// <summary>
            /// The item's prefix; the e-folder's Id while the item's form is on show.
            /// </summary>
            public string Id { get; set; }

            public string Label { get; set; }

            /// <summary>
            /// The row's badge; none when empty.
            /// </summary>
            public string Number { get; set; }

            public int Indent { get; set; }

            /// <summary>
            /// The prefix of the item's values: "{list}.{index}.".
            /// </summary>
            public string Prefix { get; set; }

            public override bool Equals(object obj) => Equals(obj as ChildItem);

            public bool Equals(ChildItem other)
            {
                return other != null && Id == other.Id && Label == other.Label && Number == other.Number && Indent == other.Indent && Prefix == other.Prefix;
            }

            public override int GetHashCode() => (Id, Label, Number, Indent, Prefix).GetHashCode();
        }
    }
}
