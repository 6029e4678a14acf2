/*
 * Shows the footer view for the bound message processor. It builds the view from a DataTemplate in
 * a dictionary named after the processor's type plus "-Footer". Null, or no matching template,
 * empties Content.
 */
using Xamarin.Forms;
using FieldForce.Core;

namespace FieldForce.Templates
{
    public class MessageProcessorFooterSelector : ContentView
    {
        public static readonly BindableProperty MessageProcessorProperty = BindableProperty.Create(nameof(MessageProcessor), typeof(object), typeof(MessageProcessorFooterSelector), null, BindingMode.TwoWay, null, (s, o1, o2) => ((MessageProcessorFooterSelector)s).OnMessageProcessorChanged());

        public object MessageProcessor { get { return GetValue(MessageProcessorProperty); } set { SetValue(MessageProcessorProperty, value); } }

        void OnMessageProcessorChanged()
        {
			if (MessageProcessor == null)
			{
				Content = null;
				return;
			}

			var key = MessageProcessor.GetType().Name;
			// The template must be stored under the bare type name inside the "-Footer"
			// dictionary, not under the suffixed name.
			if (!(Container.Resolve<ResourceDictionary>(key + "-Footer")?.TryGetValue(key) is DataTemplate template))
			{
				Content = null;
				return;
			}

			// A fresh view is created on every change, so any state in the previous footer view is
			// discarded.
			var content = (template.CreateContent()).Cast<View>();
			content.BindingContext = MessageProcessor;
			Content = content;
        }
    }
}
