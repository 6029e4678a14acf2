using System.Collections;
using System.Linq;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// An icon button offering the items of ItemsSource, each shown by its DisplayField, in an
    /// action sheet; Command runs with the item picked, at once when there is a single item.
    /// Hidden without items.
    /// </summary>
    public class OptionsShapeButton : ShapeButton
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(OptionsShapeButton), null, propertyChanged: (s, o, n) => ((OptionsShapeButton)s).UpdateVisibility());
        public static readonly BindableProperty DisplayFieldProperty = BindableProperty.Create(nameof(DisplayField), typeof(string), typeof(OptionsShapeButton));

        public OptionsShapeButton()
        {
            UpdateVisibility();
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public string DisplayField { get => (string)GetValue(DisplayFieldProperty); set => SetValue(DisplayFieldProperty, value); }

        public override async void Tapped()
        {
            var item = await OptionsPicker.PickAsync(Manager, null, ItemsSource as IEnumerable, DisplayField);
            if (item == null)
                return;
            TriggerHide();
            if (Command?.CanExecute(item) == true)
                Command.Execute(item);
        }

        void UpdateVisibility() => IsVisible = ItemsSource?.Cast<object>().Any() == true;
    }
}
