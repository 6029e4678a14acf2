using System.Linq;
using System.Windows.Input;
using FieldForce.Core;
using Xamarin.Forms;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// A button showing a header layout that runs OpenCommand with OpenCommandParameter, in the
    /// item colours of the Manager's branding. With ShowMenu (when it is null: when the layout
    /// has script buttons) the layout's script buttons stand beside it, each running its script.
    /// </summary>
    public class LayoutButton : ContentView
    {
        public static readonly BindableProperty HeaderLayoutProperty = Create(nameof(HeaderLayout), typeof(Layout), null);
        public static readonly BindableProperty OpenCommandProperty = BindableProperty.Create(nameof(OpenCommand), typeof(ICommand), typeof(LayoutButton), null, propertyChanged: (s, o, n) => ((LayoutButton)s)._button.Command = (ICommand)n);
        public static readonly BindableProperty OpenCommandParameterProperty = BindableProperty.Create(nameof(OpenCommandParameter), typeof(object), typeof(LayoutButton), null, propertyChanged: (s, o, n) => ((LayoutButton)s)._button.CommandParameter = n);
        public static readonly BindableProperty ManagerProperty = Create(nameof(Manager), typeof(Manager), null);
        public static readonly BindableProperty ShowMenuProperty = Create(nameof(ShowMenu), typeof(bool?), null);

        static BindableProperty Create(string name, System.Type type, object defaultValue) =>
            BindableProperty.Create(name, type, typeof(LayoutButton), defaultValue, propertyChanged: (s, o, n) => ((LayoutButton)s).Update());

        readonly LayoutCanvasButton _button = new LayoutCanvasButton { HorizontalOptions = LayoutOptions.FillAndExpand };
        readonly StackLayout _menu = new StackLayout { Spacing = 3 };

        public LayoutButton()
        {
            var grid = new Grid { ColumnSpacing = 3 };
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.Children.Add(_button);
            Grid.SetColumn(_menu, 1);
            grid.Children.Add(_menu);
            Content = grid;
        }

        public Layout HeaderLayout { get => (Layout)GetValue(HeaderLayoutProperty); set => SetValue(HeaderLayoutProperty, value); }

        public ICommand OpenCommand { get => (ICommand)GetValue(OpenCommandProperty); set => SetValue(OpenCommandProperty, value); }

        public object OpenCommandParameter { get => GetValue(OpenCommandParameterProperty); set => SetValue(OpenCommandParameterProperty, value); }

        public Manager Manager { get => (Manager)GetValue(ManagerProperty); set => SetValue(ManagerProperty, value); }

        public bool? ShowMenu { get => (bool?)GetValue(ShowMenuProperty); set => SetValue(ShowMenuProperty, value); }

        void Update()
        {
            var layout = HeaderLayout;
            var branding = Manager?.Branding;
            _button.HeaderLayout = layout;
            if (branding != null)
            {
                _button.Background = branding.ItemBackground;
                _button.Foreground = branding.ItemForeground;
                _button.HighlightBackground = branding.HighlightBackground;
                _button.HighlightForeground = branding.HighlightForeground;
            }

            _menu.Children.Clear();
            var scriptButtons = layout?.ScriptButtons ?? new Model.Header.HeaderScriptButton[0];
            _menu.IsVisible = ShowMenu ?? scriptButtons.Any();
            if (!_menu.IsVisible)
                return;
            foreach (var scriptButton in scriptButtons)
            {
                var button = new LayoutCanvasButton { HeaderLayout = scriptButton.Layout, Command = scriptButton.ExecuteScriptCommand };
                if (branding != null)
                {
                    button.Background = branding.ItemBackground;
                    button.Foreground = branding.ItemForeground;
                    button.HighlightBackground = branding.HighlightBackground;
                    button.HighlightForeground = branding.HighlightForeground;
                }
                _menu.Children.Add(button);
            }
        }
    }
}
