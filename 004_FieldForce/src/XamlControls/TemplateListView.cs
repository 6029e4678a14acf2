using System.Collections;
using System.Linq;
using FieldForce.ControlBindings;
using FieldForce.Controls;
using FieldForce.Templates;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// Shows a list of controls outside a form's own list (a confirmation page, a control holding
    /// controls): their rows come from their bindings, as a form's do, and show through the same
    /// templates.
    /// </summary>
    public class TemplateListView : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(TemplateListView), null, propertyChanged: (s, o, n) => ((TemplateListView)s).Update());

        public TemplateListView()
        {
            BindableLayout.SetItemTemplateSelector(this, new CollectionViewDataTemplateSelector());
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        void Update()
        {
            var controls = ItemsSource?.OfType<Control>().ToArray() ?? new Control[0];
            if (controls.Length == 0)
            {
                RemoveBinding(BindableLayout.ItemsSourceProperty);
                BindableLayout.SetItemsSource(this, null);
                return;
            }
            var hub = new ControlBindingHub(controls[0].Manager);
            hub.Update(controls, true);
            SetBinding(BindableLayout.ItemsSourceProperty, new Binding(nameof(ControlBindingHub.Templates), source: hub));
        }
    }
}
