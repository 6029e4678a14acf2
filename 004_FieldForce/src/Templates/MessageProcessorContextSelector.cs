/*
 * Shows the context view for the bound message processor. It uses a DataTemplate from a dictionary
 * named after the processor's type plus "-Context". Each change of MessageProcessor rebuilds the
 * view from scratch. Null, or no matching template, leaves Content empty.
 */
using Xamarin.Forms;
using FieldForce.Core;

namespace FieldForce.Templates
{
    public class MessageProcessorContextSelector : ContentView
    {
        public static readonly BindableProperty MessageProcessorProperty = BindableProperty.Create(nameof(MessageProcessor), typeof(object), typeof(MessageProcessorContextSelector), null, BindingMode.TwoWay, null, (s, o1, o2) => ((MessageProcessorContextSelector)s).OnMessageProcessorChanged());

        public object MessageProcessor { get { return GetValue(MessageProcessorProperty); } set { SetValue(MessageProcessorProperty, value); } }

        void OnMessageProcessorChanged()
        {
            if (MessageProcessor == null)
            {
                Content = null;
                return;
            }

			var key = MessageProcessor.GetType().Name;
			// A processor type "Foo" needs dictionary "Foo-Context" with a DataTemplate keyed
			// "Foo"; a missing dictionary or entry clears the view.
			if (!(Container.Resolve<ResourceDictionary>(key + "-Context")?.TryGetValue(key) is DataTemplate template))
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
