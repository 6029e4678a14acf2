using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Offers its Options (shown text to command parameter) in an action sheet and runs Command with
    /// the value picked; with a single option it runs Command with that value at once. Hidden without
    /// options, and with a single one when IsVisibleWhenSingle is false.
    /// </summary>
    public class MenuHeaderButton : HeaderButton
    {
        public static readonly BindableProperty OptionsProperty = BindableProperty.Create(nameof(Options), typeof(Dictionary<string, string>), typeof(MenuHeaderButton), null, propertyChanged: (s, o, n) => ((MenuHeaderButton)s).UpdateVisibility());
        public static readonly BindableProperty IsVisibleWhenSingleProperty = BindableProperty.Create(nameof(IsVisibleWhenSingle), typeof(bool), typeof(MenuHeaderButton), true, propertyChanged: (s, o, n) => ((MenuHeaderButton)s).UpdateVisibility());

        public MenuHeaderButton()
        {
            UpdateVisibility();
        }

        public Dictionary<string, string> Options { get => (Dictionary<string, string>)GetValue(OptionsProperty); set => SetValue(OptionsProperty, value); }

        public bool IsVisibleWhenSingle { get => (bool)GetValue(IsVisibleWhenSingleProperty); set => SetValue(IsVisibleWhenSingleProperty, value); }

        public override async void Tapped()
        {
            if (Options == null || Options.Count == 0)
                return;
            var value = Options.First().Value;
            if (Options.Count > 1)
            {
                var picked = await Manager.DisplayActionSheetAsync(Manager.CurrentLocalisation, Text, "Messages.Cancel", Options.Keys.ToArray());
                if (!Options.TryGetValue(picked, out value))
                    return;
            }
            TriggerHide();
            Command?.Execute(value);
        }

        void UpdateVisibility()
        {
            IsVisible = (Options?.Count ?? 0) > (IsVisibleWhenSingle ? 0 : 1);
        }
    }
}
