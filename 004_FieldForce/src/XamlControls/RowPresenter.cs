using System.Linq;
using Xamarin.Forms;
using Row = FieldForce.Controls.Grid.Row;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Shows a Grid's Row: its controls side by side, each through its own rows and templates as
    /// a form shows them, in columns sized by the row's Widths.
    /// </summary>
    public class RowPresenter : ContentView
    {
        public static readonly BindableProperty RowProperty = BindableProperty.Create(nameof(Row), typeof(Row), typeof(RowPresenter), null, propertyChanged: (s, o, n) => ((RowPresenter)s).Build());

        public Row Row { get => (Row)GetValue(RowProperty); set => SetValue(RowProperty, value); }

        void Build()
        {
            var row = Row;
            if (row == null)
            {
                Content = null;
                return;
            }
            var grid = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
            var widths = row.Widths;
            for (var i = 0; i < row.Controls.Length; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(widths[i], GridUnitType.Star) });
                grid.Children.Add(new TemplateListView { ItemsSource = new[] { row.Controls[i] } }, i, 0);
            }
            Content = grid;
        }
    }
}
