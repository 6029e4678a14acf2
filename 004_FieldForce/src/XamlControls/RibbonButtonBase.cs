using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// A small icon button of a Ribbon: its Icon drawn in the item foreground of the Manager's
    /// branding (the Ribbon hands it its Manager). A tap runs Tapped, which each kind of button
    /// overrides.
    /// </summary>
    public abstract class RibbonButtonBase : ContentView, IButton
    {
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(RibbonButtonBase));
        public static readonly BindableProperty ManagerProperty = BindableProperty.Create(nameof(Manager), typeof(Manager), typeof(RibbonButtonBase));

        protected RibbonButtonBase()
        {
            WidthRequest = 44;
            HeightRequest = 44;
            var display = new ShapeDisplay { WidthRequest = 24, HeightRequest = 24, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            display.SetBinding(ShapeDisplay.IconProperty, new Binding(nameof(Icon), source: this));
            display.SetBinding(ShapeDisplay.ForegroundProperty, new Binding("Manager.Branding.ItemForeground", source: this));
            Content = display;
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(Tapped) });
        }

        public string Icon { get => (string)GetValue(IconProperty); set => SetValue(IconProperty, value); }

        public Manager Manager { get => (Manager)GetValue(ManagerProperty); set => SetValue(ManagerProperty, value); }

        public virtual void Tapped()
        {
        }

        public void Down() => Content.Opacity = 0.5;

        public void Up() => Content.Opacity = 1;
    }
}
