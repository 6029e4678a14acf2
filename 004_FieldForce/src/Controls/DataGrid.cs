/*
 * Builds a data grid from an XML definition and keeps its rows in step with a comma-separated list
 * of row iterations held in the Imdb. Initialise reads the grid settings and the column elements,
 * gives each column label a localisation hub, binds ListItems to "<DataSource>.ListItems" and
 * applies the starting sort. Setting ListItems rebuilds Rows: rows whose prefix is still listed
 * are reused, new iterations get new rows, and rows no longer listed are disposed. Each row reads
 * its values from Imdb keys under "<DataSource>.<iteration>.". The commands sort by a column,
 * append a row, open a row's item template as a form, or delete a row once nothing else refers to
 * it.
 */
namespace FieldForce.Controls
{
    using FieldForce.Core;
    using FieldForce.Model;
    using FieldForce.ViewModels;
    using FieldForce.MessageProcessors;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using System.Collections.ObjectModel;
    using System.Xml.Linq;

    [FieldForce.Core.Expose(typeof(Controls.Control))]
    public class DataGrid : Control
    {
        /// <summary>
        /// Backing field for DisableUpdate, which ApplySort sets to true only while it reorders
        /// Rows.
        /// </summary>
        private bool _disableUpdate;

        /// <summary>
        /// Initialises a new instance of the <see cref="DataGrid" /> class.
        /// </summary>
        /// <param name="manager">The manager class for the MVVM library.</param>
        protected DataGrid(Manager manager) : base(manager)
        {
            // These collections are created here, before Initialise or Dispose run, because both
            // methods use them.
            this.LocalisationHubs = new List<LocalisationHub<MessageProcessorViewModel, DataGridColumn>>();
            this.Rows = new ObservableCollection<DataGridRow>();
            this.ApplySortCommand = new RelayCommand<string>(this.ApplySort);
            this.CreateItemCommand = new RelayCommand(this.CreateItem);
            this.OpenItemCommand = new DebounceRelayCommand<DataGridRow>(this.OpenItemAsync);
            this.DeleteItemCommand = new DebounceRelayCommand<DataGridRow>(this.DeleteItemAsync);
        }

        /// <summary>
        /// Each hub links the column's target property to the view model's CurrentLocalisation,
        /// using localisationId under this control's Prefix. The hubs are kept in LocalisationHubs
        /// so that Dispose can release them.
        /// </summary>
        public void CreateLocalisationBinding(DataGridColumn column, Expression<Func<string>> targetProperty, string localisationId, string defaultValue)
        {
            this.LocalisationHubs.Add(new LocalisationHub<MessageProcessorViewModel, DataGridColumn>(this.MessageProcessor.MessageProcessorViewModel, vm => vm.CurrentLocalisation, column, targetProperty, this.Imdb, this.Prefix, localisationId, defaultValue));
        }

        private List<LocalisationHub<MessageProcessorViewModel, DataGridColumn>> LocalisationHubs { get;}

        /// <inheritdoc />
        protected override void Initialise()
        {
            // The item template is the definition that OpenItemAsync loads as a form and that
            // DeleteItemAsync uses to run the UpdateScript.
            this.ItemTemplate = this.Definition.Element("ItemTemplate");
            this.DataSource = this.PrefixDataSource(this.Definition.AttributeValue("DataSource"));
            this.CurrentSort = this.Definition.AttributeValue("CurrentSort");
            this.IsSortAscending = this.Definition.AttributeValue("IsSortAscending", true);
            this.HideAddDelete = this.Definition.AttributeValue("HideAddDelete", false);
            // HideAdd and HideDelete default to HideAddDelete. For example, HideAddDelete="true"
            // with HideDelete="false" hides only the add action.
            this.HideAdd = this.Definition.AttributeValue("HideAdd", this.HideAddDelete);
            this.HideDelete = this.Definition.AttributeValue("HideDelete", this.HideAddDelete);
            // CreateItem uses IndexType to work out the iteration for a new row.
            this.IndexType = this.Definition.AttributeValue<IndexType>("IndexType", IndexType.Identity);

            var columns = new List<DataGridColumn>();

            // If there is no Columns element, the grid has zero columns and every row is built
            // with no cells.
            foreach (var column in this.Definition.Element("Columns")?.Elements() ?? Array.Empty<XElement>())
            {
                var col = new DataGridColumn
                {
                    Label = column.AttributeValue("Label"),
                    LocalisationId = column.AttributeValue("LocalisationId", column.AttributeValue("DataSource")),
                    DataSource = column.AttributeValue("DataSource"),
                    Width = column.AttributeValue("DataGridWidth", 150),
                    IsFixedWidth = column.AttributeValue("DataGridIsFixedWidth", false),
                    AllowSort = column.AttributeValue("DataGridAllowSort", true),
                    Configuration = column
                };

                // The label binding works the id out again with the same fallback, and the Label
                // attribute is passed as the default text.
                this.CreateLocalisationBinding(col, () => col.Label, column.AttributeValue("LocalisationId", column.AttributeValue("DataSource")), column.AttributeValue("Label"));
                columns.Add(col);
            }

            // Columns is filled before the ListItems binding is created, because rows built by the
            // ListItems setter take their cells from Columns.
            this.Columns = columns.ToArray();
            this.CreateBinding(() => this.ListItems, $"{this.DataSource}.{nameof(this.ListItems)}");
            // Applies the sort from the definition. This does nothing when CurrentSort is null.
            this.ApplySort();
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            base.Dispose();

            // Each collection is copied to an array before it is disposed, so the loop does not
            // walk a collection that is being changed.
            foreach (var hub in this.LocalisationHubs.ToArray())
            {
                hub.Dispose();
            }

            foreach (var row in this.Rows?.ToArray() ?? Array.Empty<DataGridRow>())
            {
                row.Dispose();
            }
        }

        /// <summary>
        /// Gets the command to apply a sort to the DataGrid.
        /// </summary>
        public ICommand ApplySortCommand { get; }

        /// <summary>
        /// Gets the command to create DataGrid item.
        /// </summary>
        public ICommand CreateItemCommand { get; }

        /// <summary>
        /// Gets the command to open DataGrid item.
        /// </summary>
        public ICommand OpenItemCommand { get; }

        /// <summary>
        /// Gets the command to delete a DataGrid item.
        /// </summary>
        public ICommand DeleteItemCommand { get; }

        /// <summary>
        /// Choosing the column that is already sorted reverses the direction, and choosing any
        /// other column sorts it ascending. For example, when the grid is sorted ascending by
        /// "Name", ApplySort("Name") makes it descending and ApplySort("Date") sorts ascending by
        /// "Date".
        /// </summary>
        private void ApplySort(string dataSource)
        {
            if (this.CurrentSort == dataSource)
            {
                this.IsSortAscending = !this.IsSortAscending;
            }
            else
            {
                this.CurrentSort = dataSource;
                this.IsSortAscending = true;
            }

            this.ApplySort();
        }

        private void ApplySort()
        {
            if (this.CurrentSort == null)
            {
                return;
            }

            // The sort key for each row is the Imdb value at the row's Prefix joined with
            // CurrentSort, so every row is compared by its own copy of that field.
            var rows = this.Rows.OrderBy(i => this.Imdb[FieldForce.Binding.BindableBase.PrefixDataSource(i.Prefix, this.CurrentSort)], this.IsSortAscending).ToArray();
            // DisableUpdate stays true only for the SortCollection call, so listeners can tell
            // that the rows are being reordered and not changed.
            this.DisableUpdate = true;
            this.Rows.SortCollection(rows);
            this.DisableUpdate = false;
            this.RaisePropertyChanged(() => this.ListItems); // We have to raise this here to get the grid to refresh.
            this.RaisePropertyChanged(() => this.BindableCurrentSort);
        }

        /// <summary>
        /// Gets or sets a value indicating whether updates are disabled while the rows are being re-sorted.
        /// </summary>
        public bool DisableUpdate
        {
            get => this._disableUpdate;
            set => this.SetProperty(ref this._disableUpdate, value);
        }

        public string CurrentSort { get; set; }

        public bool IsSortAscending { get; set; }

        public bool HideAddDelete { get; set; }

        public bool HideAdd { get; set; }

        public bool HideDelete { get; set; }

        public IndexType IndexType { get; set; }

        /// <summary>
        /// Joins the direction and the column into one value, for example "True,Name", so a single
        /// bound value carries both.
        /// </summary>
        public string BindableCurrentSort => $"{this.IsSortAscending},{this.CurrentSort}";

        private void CreateItem()
        {
            // Takes the next index from the iterations already used by the rows. The new row goes
            // at the end of the grid and is not re-sorted.
            var index = this.Rows.Select(l => l.Iteration).ToList().GetNextIndex(this.IndexType);
            var row = new DataGridRow(this.Columns, index, this.MessageProcessor, $"{this.DataSource}.{index}.", this.Imdb);
            this.Rows.Add(row);
            // Raising ListItems passes the longer iteration list back through the binding.
            this.RaisePropertyChanged(() => this.ListItems);
        }

        private async Task OpenItemAsync(DataGridRow row)
        {
            try
            {
                // First clone the state so we don't overwrite anything currently in memory too soon.
                var imdb = new Imdb(this.MessageProcessor.MessageProcessorViewModel, this.Imdb, true);
                // The item form is loaded at the row's prefix over the cloned Imdb, so edits made
                // in that form stay out of this grid's Imdb.
                var processor = await MessageProcessor.LoadMessageProcessorAsync(this.MessageProcessor.MessageProcessorViewModel, this.ItemTemplate, row.Prefix, this.MessageProcessor.ConfigurationPackage, imdb, false);
                await this.MessageProcessor.MessageProcessorViewModel.NavigateFormAsync(processor, true);
            }
            catch (Exception ex)
            {
                this.Manager.Log(ex, row.Prefix ?? string.Empty);
                await this.Manager.DisplayLocalisedAlertAsync(this.MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToOpenItem");
            }
        }

        private async Task DeleteItemAsync(DataGridRow row)
        {
            try
            {
                // Another item refers to this row when one of its values contains "Lookup:"
                // followed by the row prefix.
                var lookup = "Lookup:" + row.Prefix;
                // Gathers the keys from the message's Imdb and from this grid's Imdb whose values
                // contain the lookup, leaving out keys that belong to the row itself. A key is
                // only kept if its value in this Imdb still contains the lookup, so a reference
                // that has since been changed in this Imdb does not block the delete.
                var reverseReferences = this.MessageProcessor.MessageProcessorViewModel.Message.Imdb.Where(kvp => kvp.Value != null && kvp.Value.Contains(lookup) && !kvp.Key.StartsWith(row.Prefix)).Union(this.Imdb.Where(kvp => kvp.Value != null && kvp.Value.Contains(lookup) && !kvp.Key.StartsWith(row.Prefix))).Select(kvp => kvp.Key).Distinct().Where(k => this.Imdb[k]?.Contains(lookup) == true).ToArray();

                if (reverseReferences.Any())
                {
                    await this.Manager.DisplayLocalisedAlertAsync(this.MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.UnableToRemoveItemReferentialIntegrity", string.Join(Environment.NewLine, reverseReferences));
                    return;
                }

                // The user must confirm the delete. Any answer other than yes leaves the row and
                // its data unchanged.
                if (!await this.Manager.DisplayLocalisedQueryAsync(this.MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.ItemRemove", "Messages.Yes", "Messages.No"))
                {
                    return;
                }

                // Every Imdb key under the row's prefix is set to null before the row is removed
                // from Rows.
                foreach (var key in this.Imdb.GetKeys(row.Prefix))
                {
                    this.Imdb[key] = null;
                }

                this.Rows.Remove(row);
                row.Dispose();
                this.RaisePropertyChanged(() => this.ListItems);
                // The item template's UpdateScript runs after the row is gone, with this control's
                // Prefix.
                await this.MessageProcessor.MessageProcessorViewModel.ExecuteScriptAsync(this.ItemTemplate, "UpdateScript", this.Imdb, this.Prefix);
            }
            catch (Exception ex)
            {
                this.Manager.Log(ex, row.Prefix ?? string.Empty);
                await this.Manager.DisplayLocalisedAlertAsync(this.MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToDeleteItem");
            }
        }

        public string ListItems
        {
            // Joins the row iterations in their current order, for example "1,2,5".
            get => this.Rows.Select(l => l.Iteration).ToList().Join(",");

            set
            {
                // If the new value matches the current list, nothing is rebuilt.
                if (string.Equals(this.ListItems, value))
                {
                    return;
                }

                // A null or empty value gives no items, so every existing row is removed and
                // disposed.
                var listItems = value?.CsvSplit(StringSplitOptions.RemoveEmptyEntries) ?? Array.Empty<string>();
                var oldValues = this.Rows.ToList();
                var newValues = new List<DataGridRow>();

                foreach (var item in listItems)
                {
                    // For example, DataSource "Items" and item "2" give the prefix "Items.2.".
                    var fullPrefix = this.DataSource + '.' + item + '.';
                    var row = oldValues.FirstOrDefault(l => l.Prefix == fullPrefix);

                    if (row != null)
                    {
                        // A reused row is taken out of oldValues, so the rows still left there
                        // afterwards are the ones no longer listed. If an item appears twice, the
                        // second one finds no row to reuse and gets a new row with the same
                        // prefix.
                        oldValues.Remove(row);
                    }
                    else
                    {
                        row = new DataGridRow(this.Columns, item, this.MessageProcessor, fullPrefix, this.Imdb);
                        this.Rows.Add(row);
                    }

                    newValues.Add(row);
                }

                foreach (var row in oldValues)
                {
                    this.Rows.Remove(row);
                    row.Dispose();
                }

                // The rows are first put in list order, and ApplySort then reorders them by the
                // current sort column if one is set.
                this.Rows.SortCollection(newValues);
                this.ApplySort();
            }
        }

        public string DataSource { get; set; }

        public ObservableCollection<DataGridRow> Rows { get; }

        public DataGridColumn[] Columns { get; set; }

        public XElement ItemTemplate { get; set; }
    }
}
