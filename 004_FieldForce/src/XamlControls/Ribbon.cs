using System.Collections.ObjectModel;
using System.Collections.Specialized;
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// A row: its Body (the XAML content) filling the width, then its Buttons side by side, all on
    /// the item background of the Manager's branding. Each RibbonButtonBase of Buttons gets the
    /// Ribbon's Manager.
    /// </summary>
    [ContentProperty(nameof(Body))]
    public class Ribbon : ContentView
    {
        public static readonly BindableProperty BodyProperty = BindableProperty.Create(nameof(Body), typeof(View), typeof(Ribbon), null, propertyChanged: (s, o, n) => ((Ribbon)s).OnBodyChanged((View)o, (View)n));
        public static readonly BindableProperty ManagerProperty = BindableProperty.Create(nameof(Manager), typeof(Manager), typeof(Ribbon));

        readonly Grid _grid;
        readonly StackLayout _buttons;

        public Ribbon()
        {
            _buttons = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0, VerticalOptions = LayoutOptions.Center };
            _grid = new Grid
            {
                ColumnSpacing = 0,
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star }, new ColumnDefinition { Width = GridLength.Auto } }
            };
            _grid.Children.Add(_buttons, 1, 0);
            _grid.SetBinding(BackgroundColorProperty, new Binding("Manager.Branding.ItemBackground", source: this));
            Content = _grid;
            Buttons.CollectionChanged += OnButtonsChanged;
        }

        public View Body { get => (View)GetValue(BodyProperty); set => SetValue(BodyProperty, value); }

        public Manager Manager { get => (Manager)GetValue(ManagerProperty); set => SetValue(ManagerProperty, value); }

        /// <summary>
        /// The buttons at the row's end, in order.
        /// </summary>
        public ObservableCollection<View> Buttons { get; } = new ObservableCollection<View>();

        void OnBodyChanged(View oldBody, View newBody)
        {
            if (oldBody != null)
                _grid.Children.Remove(oldBody);
            if (newBody == null)
                return;
            // First among the grid's children, so the body reads before the buttons.
            Grid.SetColumn(newBody, 0);
            _grid.Children.Insert(0, newBody);
        }

        void OnButtonsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _buttons.Children.Clear();
            foreach (var button in Buttons)
            {
                if (button is RibbonButtonBase ribbonButton)
                    ribbonButton.SetBinding(RibbonButtonBase.ManagerProperty, new Binding(nameof(Manager), source: this));
                _buttons.Children.Add(button);
            }
        }
    }
}
