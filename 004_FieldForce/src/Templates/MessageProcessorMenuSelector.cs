/*
 * Shows the menu view for the bound message processor. It takes a DataTemplate from a dictionary
 * named after the processor's type with "-Menu" appended. It creates a new view on each change and
 * binds it to the processor. Null, or no template, leaves Content empty.
 */
using Xamarin.Forms;
using FieldForce.Core;

namespace FieldForce.Templates
{
    public class MessageProcessorMenuSelector : ContentView
    {
        public static readonly BindableProperty MessageProcessorProperty = BindableProperty.Create(nameof(MessageProcessor), typeof(object), typeof(MessageProcessorMenuSelector), null, BindingMode.TwoWay, null, (s, o1, o2) => ((MessageProcessorMenuSelector)s).OnMessageProcessorChanged());

        public object MessageProcessor { get { return GetValue(MessageProcessorProperty); } set { SetValue(MessageProcessorProperty, value); } }

        void OnMessageProcessorChanged()
        {
            if (MessageProcessor == null)
            {
                Content = null;
                return;
            }

			var key = MessageProcessor.GetType().Name;
			// For a processor type "Foo", this needs dictionary "Foo-Menu" containing a
			// DataTemplate under key "Foo".
			if (!(Container.Resolve<ResourceDictionary>(key + "-Menu")?.TryGetValue(key) is DataTemplate template))
			{
				Content = null;
				return;
			}

			var content = (template.CreateContent()).Cast<View>();
			content.BindingContext = MessageProcessor;
			Content = content;
        }
    }
}
