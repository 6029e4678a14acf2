/*
 * Turns any bound object into a view. When the Control value changes, it looks up a resource
 * dictionary and then a data template, both by the value's runtime type name. A "Fallback" entry
 * is used whenever either lookup finds nothing, and the new view gets the value as its binding
 * context.
 */
using FieldForce.Core;

namespace FieldForce.Templates
{
    using System.Linq;

    using Xamarin.Forms;

    public class ControlSelector : ContentView
    {
        public static readonly BindableProperty ControlProperty = BindableProperty.Create(
            "Control",
            typeof(object),
            typeof(ControlSelector),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (s, o1, o2) => s.Cast<ControlSelector>().OnControlChanged());

        private void OnControlChanged()
        {
            if (this.Control == null)
            {
                this.Content = null;
                return;
            }

            string controlName = this.Control.GetType().Name;

            // For example, a value of type TextField resolves the dictionary keyed "TextField", or
            // the one keyed "Fallback" if that is absent.
            var template =
                Container.Resolve<ResourceDictionary>(this.Control.GetType().Name)
                ?? Container.Resolve<ResourceDictionary>("Fallback");

            var item =
                template?.TryGetValue(controlName) as DataTemplate ?? template?["Fallback"] as DataTemplate;

            // If no template is found, the previously shown Content stays in place.
            if (item == null)
            {
                return;
            }

            var control = item.CreateContent().Cast<View>();
            control.BindingContext = this.Control;
            this.Content = control;
        }

        public object Control
        {
            get { return this.GetValue(ControlProperty); }
            set { this.SetValue(ControlProperty, value); }
        }
    }
}
