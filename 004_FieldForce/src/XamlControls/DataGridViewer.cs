using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using FieldForce.Templates;
using Xamarin.Forms;
using DataGrid = FieldForce.Controls.DataGrid;
using DataGridColumn = FieldForce.Controls.DataGridColumn;
using DataGridRow = FieldForce.Controls.DataGridRow;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Shows a DataGrid as a table. The header line holds each column's label, marked ▲ or ▼ on
    /// the column the rows are sorted by (tapping a sortable column's label sorts by it, again to
    /// turn the order round), and a button adding a row unless HideAdd. Under it a line per row
    /// holds each cell's control, shown by its "-DataGrid" template (DataGridControlSelector), a
    /// button opening the row's form when the grid has an ItemTemplate and a button removing the
    /// row unless HideDelete. A column is its Width wide; when the columns are narrower together
    /// than ViewportWidth, those that are not IsFixedWidth share out the rest. The lines follow
    /// the grid's rows, except while DisableUpdate is set (the grid is sorting them).
    /// </summary>
    public class DataGridViewer : ContentView
    {
        const double ButtonWidth = 50;
        const double Spacing = 6;

        public static readonly BindableProperty DataGridProperty = BindableProperty.Create(nameof(DataGrid), typeof(DataGrid), typeof(DataGridViewer), null, propertyChanged: (s, o, n) => ((DataGridViewer)s).OnDataGridChanged((DataGrid)o, (DataGrid)n));
        public static readonly BindableProperty DisableUpdateProperty = BindableProperty.Create(nameof(DisableUpdate), typeof(bool), typeof(DataGridViewer), false, propertyChanged: (s, o, n) => ((DataGridViewer)s).UpdateRows());
        public static readonly BindableProperty ViewportWidthProperty = BindableProperty.Create(nameof(ViewportWidth), typeof(double), typeof(DataGridViewer), 0d, propertyChanged: (s, o, n) => ((DataGridViewer)s).Build());

        readonly StackLayout _lines = new StackLayout { Spacing = 0 };
        readonly Dictionary<DataGridRow, View> _rowViews = new Dictionary<DataGridRow, View>();
        readonly Dictionary<DataGridColumn, Label> _headers = new Dictionary<DataGridColumn, Label>();
        View _header;
        double[] _widths = new double[0];

        public DataGridViewer()
        {
            Content = _lines;
        }

        public DataGrid DataGrid { get => (DataGrid)GetValue(DataGridProperty); set => SetValue(DataGridProperty, value); }

        public bool DisableUpdate { get => (bool)GetValue(DisableUpdateProperty); set => SetValue(DisableUpdateProperty, value); }

        /// <summary>
        /// The width the table is seen in (its scroll view's), which flexible columns fill.
        /// </summary>
        public double ViewportWidth { get => (double)GetValue(ViewportWidthProperty); set => SetValue(ViewportWidthProperty, value); }

        void OnDataGridChanged(DataGrid oldGrid, DataGrid newGrid)
        {
            if (oldGrid != null)
            {
                oldGrid.PropertyChanged -= OnGridPropertyChanged;
                oldGrid.Rows.CollectionChanged -= OnRowsChanged;
            }
            if (newGrid != null)
            {
                newGrid.PropertyChanged += OnGridPropertyChanged;
                newGrid.Rows.CollectionChanged += OnRowsChanged;
            }
            Build();
        }

        void OnGridPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Controls.DataGrid.ListItems):
                    UpdateRows();
                    break;
                case nameof(Controls.DataGrid.BindableCurrentSort):
                    UpdateHeaders();
                    break;
            }
        }

        void OnRowsChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdateRows();

        void OnColumnPropertyChanged(object sender, PropertyChangedEventArgs e) => UpdateHeaders();

        /// <summary>
        /// Makes the header and the lines again, for a new grid or viewport width.
        /// </summary>
        void Build()
        {
            foreach (var column in _headers.Keys)
                column.PropertyChanged -= OnColumnPropertyChanged;
            _headers.Clear();
            _rowViews.Clear();
            _lines.Children.Clear();
            _header = null;
            var grid = DataGrid;
            if (grid == null)
                return;

            var columns = grid.Columns ?? new DataGridColumn[0];
            _widths = columns.Select(c => (double)c.Width).ToArray();
            var flexible = columns.Select((c, i) => c.IsFixedWidth ? 0 : _widths[i]).Sum();
            var spare = ViewportWidth - _widths.Sum() - TrailingWidth - Spacing * columns.Length;
            if (spare > 0 && flexible > 0)
                _widths = _widths.Select((w, i) => columns[i].IsFixedWidth ? w : w + spare * w / flexible).ToArray();

            var header = Line();
            for (var i = 0; i < columns.Length; i++)
            {
                var column = columns[i];
                var label = new Label { FontAttributes = FontAttributes.Bold, VerticalTextAlignment = TextAlignment.Center, Margin = new Thickness(6, 0), TextColor = grid.Manager.Branding.PageForeground };
                if (column.AllowSort)
                    label.GestureRecognizers.Add(new TapGestureRecognizer { Command = grid.ApplySortCommand, CommandParameter = column.DataSource });
                column.PropertyChanged += OnColumnPropertyChanged;
                _headers[column] = label;
                Grid.SetColumn(label, i);
                header.Children.Add(label);
            }
            var add = Button("plus", "Add", grid.CreateItemCommand, null);
            add.IsVisible = !grid.HideAdd;
            Grid.SetColumn(add, columns.Length);
            header.Children.Add(add);
            _header = header;
            UpdateHeaders();
            UpdateRows();
        }

        double TrailingWidth => ButtonWidth * 2;

        /// <summary>
        /// A line of the table: a column per grid column and one for the buttons.
        /// </summary>
        Grid Line()
        {
            var line = new Grid { ColumnSpacing = Spacing, Padding = new Thickness(0, 3) };
            foreach (var width in _widths)
                line.ColumnDefinitions.Add(new ColumnDefinition { Width = width });
            line.ColumnDefinitions.Add(new ColumnDefinition { Width = TrailingWidth });
            return line;
        }

        ShapeButton Button(string icon, string name, System.Windows.Input.ICommand command, object parameter)
        {
            var manager = DataGrid.Manager;
            return new ShapeButton { Icon = icon, AutomationId = name, Command = command, CommandParameter = parameter, Manager = manager, Branding = manager.Branding, HorizontalOptions = LayoutOptions.End };
        }

        void UpdateHeaders()
        {
            var grid = DataGrid;
            if (grid == null)
                return;
            foreach (var header in _headers)
            {
                var sorted = header.Key.DataSource != null && header.Key.DataSource == grid.CurrentSort;
                header.Value.Text = header.Key.Label + (sorted ? grid.IsSortAscending ? " ▲" : " ▼" : string.Empty);
            }
        }

        /// <summary>
        /// Puts the lines of the grid's rows under the header in the rows' order, keeping the
        /// lines of rows already shown.
        /// </summary>
        void UpdateRows()
        {
            var grid = DataGrid;
            if (grid == null || _header == null || DisableUpdate)
                return;
            var rows = grid.Rows.ToArray();
            foreach (var gone in _rowViews.Keys.Except(rows).ToArray())
                _rowViews.Remove(gone);
            var views = new List<View> { _header };
            foreach (var row in rows)
            {
                if (!_rowViews.TryGetValue(row, out var view))
                    _rowViews[row] = view = RowLine(grid, row);
                views.Add(view);
            }
            if (views.SequenceEqual(_lines.Children))
                return;
            _lines.Children.Clear();
            foreach (var view in views)
                _lines.Children.Add(view);
        }

        View RowLine(DataGrid grid, DataGridRow row)
        {
            var line = Line();
            foreach (var cell in row.Cells)
            {
                var selector = new DataGridControlSelector { Control = cell.Control, VerticalOptions = LayoutOptions.Center };
                Grid.SetColumn(selector, cell.Column);
                line.Children.Add(selector);
            }
            var buttons = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0, HorizontalOptions = LayoutOptions.End };
            if (grid.ItemTemplate != null)
                buttons.Children.Add(Button("edit", "Open", grid.OpenItemCommand, row));
            if (!grid.HideDelete)
                buttons.Children.Add(Button("trash-alt", "Delete", grid.DeleteItemCommand, row));
            Grid.SetColumn(buttons, _widths.Length);
            line.Children.Add(buttons);
            return line;
        }
    }
}
