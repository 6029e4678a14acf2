using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Offers the items of ItemsSource, each shown by its DisplayField, in an action sheet and runs
    /// Command with the item picked; with a single item it runs Command with it at once. Hidden
    /// without items.
    /// </summary>
    public class OptionsHeaderButton : HeaderButton
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(OptionsHeaderButton), null, propertyChanged: (s, o, n) => ((OptionsHeaderButton)s).UpdateVisibility());
        public static readonly BindableProperty DisplayFieldProperty = BindableProperty.Create(nameof(DisplayField), typeof(string), typeof(OptionsHeaderButton));

        public OptionsHeaderButton()
        {
            UpdateVisibility();
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public string DisplayField { get => (string)GetValue(DisplayFieldProperty); set => SetValue(DisplayFieldProperty, value); }

        public override async void Tapped()
        {
            var item = await OptionsPicker.PickAsync(Manager, Text, ItemsSource as IEnumerable, DisplayField);
            if (item == null)
                return;
            TriggerHide();
            Command?.Execute(item);
        }

        void UpdateVisibility() => IsVisible = ItemsSource?.Cast<object>().Any() == true;
    }
}
