/*
 * Swaps its Content for a view built for whatever object is bound to Control. The view comes from
 * a DataTemplate in a dictionary named after the object's type plus "-DataGrid". Setting Control
 * to null clears the view.
 */
using Xamarin.Forms;
using FieldForce.Core;

namespace FieldForce.Templates
{
    public class DataGridControlSelector : ContentView
    {
		public static readonly BindableProperty ControlProperty = BindableProperty.Create(nameof(Control), typeof(object), typeof(DataGridControlSelector), null, BindingMode.TwoWay, null, (s, o1, o2) => ((DataGridControlSelector)s).OnControlChanged());

		public object Control { get { return GetValue(ControlProperty); } set { SetValue(ControlProperty, value); } }

        void OnControlChanged()
        {
			if (Control == null)
			{
				Content = null;
				return;
			}

			var key = Control.GetType().Name;
			// A type named "Foo" needs a dictionary "Foo-DataGrid" holding a DataTemplate under
			// "Foo". If none is found, Content keeps whatever it showed before.
			if (Container.Resolve<ResourceDictionary>(key + "-DataGrid")?.TryGetValue(key) is DataTemplate template)
			{
				var content = (template.CreateContent()).Cast<View>();
				// The bound object becomes the new view's context, so the template's bindings
				// resolve against it.
				content.BindingContext = Control;
				Content = content;
			}
        }
    }
}
