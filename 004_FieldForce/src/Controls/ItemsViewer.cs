using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Controls
{
    /// <summary>
    /// The items of a list shown in the form itself: for each index of "{DataSource}.ListItems",
    /// the controls of the ItemTemplate over that item's values ("{DataSource}.{index}."), under a
    /// bar with the item's delete button. The add button adds an item (its index as IndexType
    /// gives); with AllowCopy the copy button adds a copy of each item of the list CopyDataSource.
    /// IsDisplay leaves out the buttons; ShowLabel="false" the label.
    /// <code>
    /// &lt;ItemsViewer DataSource="Rooms" Label="Rooms"&gt;
    ///   &lt;ItemTemplate&gt;&lt;Text DataSource="Name" Label="Name" /&gt;&lt;/ItemTemplate&gt;
    /// &lt;/ItemsViewer&gt;
    /// </code>
    /// </summary>
    [Expose(typeof(Control))]
    public class ItemsViewer : Control
    {
        string _listItems;
        Iteration[] _iterations = new Iteration[0];
        int _version;

        public ItemsViewer(Manager manager) : base(manager)
        {
            CreateItemCommand = new RelayCommand(CreateItem);
            DeleteItemCommand = new DebounceRelayCommand<Iteration>(DeleteItemAsync);
            CopyItemsCommand = new RelayCommand(CopyItems);
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            ShowLabel = Definition.AttributeValue("ShowLabel", true);
            IsDisplay = Definition.AttributeValue("IsDisplay", false);
            AllowCopy = Definition.AttributeValue("AllowCopy", false);
            CopyDataSource = PrefixDataSource(Definition.AttributeValue("CopyDataSource"));
            IndexType = Definition.AttributeValue("IndexType", IndexType.Identity);
            CreateBinding(() => ListItems, DataSource + ".ListItems");
        }

        /// <summary>
        /// The list's key, prefixed, without ".ListItems".
        /// </summary>
        public string DataSource { get; private set; }

        public XElement ItemTemplate => Definition.Element("ItemTemplate");

        public bool ShowLabel { get; private set; }

        /// <summary>
        /// Whether the items are only shown: no add, copy or delete buttons.
        /// </summary>
        public bool IsDisplay { get; private set; }

        public bool AllowCopy { get; private set; }

        /// <summary>
        /// The key of the list the copy button copies from, prefixed, without ".ListItems".
        /// </summary>
        public string CopyDataSource { get; private set; }

        public IndexType IndexType { get; private set; }

        /// <summary>
        /// The items' indexes, comma-separated: the Imdb value of "{DataSource}.ListItems".
        /// </summary>
        public string ListItems
        {
            get => _listItems;
            set
            {
                if (SetProperty(ref _listItems, value))
                    UpdateIterations();
            }
        }

        /// <summary>
        /// The items, in the list's order, each with its controls; replacing them disposes the
        /// ones gone.
        /// </summary>
        public Iteration[] Iterations
        {
            get => _iterations;
            private set
            {
                var old = _iterations;
                if (SetProperty(ref _iterations, value))
                {
                    foreach (var iteration in old.Except(value))
                        iteration.Dispose();
                }
            }
        }

        public ICommand CreateItemCommand { get; }

        /// <summary>
        /// Removes the item given, and its values, once the user agrees.
        /// </summary>
        public ICommand DeleteItemCommand { get; }

        public ICommand CopyItemsCommand { get; }

        string[] Indexes => ListItems.CsvSplit(StringSplitOptions.RemoveEmptyEntries).Select(i => i.Trim()).Where(i => i.Length > 0).Distinct().ToArray();

        /// <summary>
        /// Keeps the items still listed and loads the controls of the new ones; a later change of
        /// the list while they load wins.
        /// </summary>
        async void UpdateIterations()
        {
            var version = ++_version;
            var created = new List<Iteration>();
            try
            {
                var iterations = new List<Iteration>();
                foreach (var index in Indexes)
                {
                    var iteration = Iterations.FirstOrDefault(i => i.Index == index);
                    if (iteration == null)
                    {
                        var prefix = $"{DataSource}.{index}.";
                        iteration = new Iteration(index, prefix, await LoadControlsAsync(MessageProcessor, Imdb, ItemTemplate?.Elements() ?? new XElement[0], prefix));
                        created.Add(iteration);
                    }
                    iterations.Add(iteration);
                }
                if (version != _version)
                {
                    foreach (var iteration in created)
                        iteration.Dispose();
                    return;
                }
                Iterations = iterations.ToArray();
            }
            catch (Exception ex)
            {
                Manager.Log(ex, DataSource);
            }
        }

        void CreateItem()
        {
            if (IsDisplay)
                return;
            var indexes = Indexes.ToList();
            indexes.Add(indexes.GetNextIndex(IndexType));
            ListItems = indexes.Join();
        }

        async Task DeleteItemAsync(Iteration iteration)
        {
            if (iteration == null || IsDisplay)
                return;
            if (!await Manager.DisplayLocalisedQueryAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.ItemRemove", "Messages.Yes", "Messages.No"))
                return;
            await Manager.BeginInvokeOnMainThreadAsync(() =>
            {
                // Out of the list first, so its controls are gone before its values.
                ListItems = Indexes.Where(i => i != iteration.Index).Join();
                foreach (var key in Imdb.GetKeys(iteration.Prefix))
                    Imdb.Remove(key);
            });
        }

        /// <summary>
        /// Each item of CopyDataSource becomes a new item here with the same values.
        /// </summary>
        void CopyItems()
        {
            if (IsDisplay || !AllowCopy || !CopyDataSource.HasContent())
                return;
            var indexes = Indexes.ToList();
            foreach (var source in Imdb[CopyDataSource + ".ListItems"].CsvSplit(StringSplitOptions.RemoveEmptyEntries).Select(i => i.Trim()))
            {
                var index = indexes.GetNextIndex(IndexType);
                indexes.Add(index);
                var sourcePrefix = $"{CopyDataSource}.{source}.";
                foreach (var key in Imdb.GetKeys(sourcePrefix))
                    Imdb[$"{DataSource}.{index}.{key.Substring(sourcePrefix.Length)}"] = Imdb[key];
            }
            ListItems = indexes.Join();
        }

        public override void OnNavigatedTo()
        {
            foreach (var control in Iterations.SelectMany(i => i.Controls))
                control.OnNavigatedTo();
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
            foreach (var control in Iterations.SelectMany(i => i.Controls))
                control.OnNavigatedAway(isDisposing);
        }

        public override void Dispose()
        {
            _version++;
            foreach (var iteration in Iterations)
                iteration.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// One item of the list and the controls over its values.
        /// </summary>
        public class Iteration : IDisposable
        {
            public Iteration(string index, string prefix, Control[] controls)
            {
                Index = index;
                Prefix = prefix;
                Controls = controls;
            }

            public string Index { get; }

            /// <summary>
            /// The prefix of the item's values: "{list}.{index}.".
            /// </summary>
            public string Prefix { get; }

            public Control[] Controls { get; }

            public void Dispose()
            {
                foreach (var control in Controls)
                    control.Dispose();
            }
        }
    }
}
