/*
 * Shows a button over a string dictionary of options. With exactly one option, a tap runs Command
 * with that option's value directly. With more, it opens a popup of the options, and a choice
 * hides the popup and runs Command with the chosen parameter. Size and visibility follow the
 * option count.
 */
using System.Linq;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    public class MenuShapeButton : ShapeButton
    {
        public static readonly BindableProperty OptionsProperty = BindableProperty.Create(nameof(Options), typeof(System.Collections.Generic.Dictionary<string, string>), typeof(MenuShapeButton), null, BindingMode.TwoWay, propertyChanged: (s, o, n) => (s as MenuShapeButton).UpdateVisibility());
        public static readonly BindableProperty IsVisibleWhenSingleProperty = BindableProperty.Create(nameof(IsVisibleWhenSingle), typeof(bool), typeof(MenuShapeButton), true, BindingMode.TwoWay, propertyChanged: (s, o, n) => (s as MenuShapeButton).UpdateVisibility());

        public MenuShapeButton() : base()
        {
            TriggerCommand = new RelayCommand<object>(Trigger);
        }

        public override void Tapped()
        {
            if (Options is null)
            {
                return;
            }
            // A single option skips the popup.
            if (Options.Count == 1)
            {
                Command?.Execute(Options.First().Value);
            }
            else
            {
                Manager.ShowPopupMenu(this, new[] { new MenuGroup<string>(Options, TriggerCommand, -1) });
            }
        }

        private System.Windows.Input.ICommand TriggerCommand { get; }

        private void Trigger(object parameter)
        {
            TriggerHide();
            Command.Execute(parameter);
        }

        private void UpdateVisibility()
        {
            // Example: one option shows the button when IsVisibleWhenSingle is true (1 > 0) but
            // hides it when false (1 > 1); null options count as zero.
            IsVisible = (Options?.Count ?? 0) > (IsVisibleWhenSingle ? 0 : 1);
            // Both dimensions collapse to zero when hidden.
            HeightRequest = IsVisible ? 50 : 0;
            WidthRequest = IsVisible ? 50 : 0;
        }

        public System.Collections.Generic.Dictionary<string, string> Options { get => (System.Collections.Generic.Dictionary<string,string>)GetValue(OptionsProperty); set => SetValue(OptionsProperty, value); }

        public bool IsVisibleWhenSingle { get => (bool)GetValue(IsVisibleWhenSingleProperty); set => SetValue(IsVisibleWhenSingleProperty, value); }
    }
}
