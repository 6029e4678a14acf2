/*
 * Shows the main view for the bound message processor. It uses a DataTemplate stored under the
 * processor's type name, in a dictionary resolved by that same name. It rebuilds the view on every
 * change, binding it to the processor. A null processor or a missing template empties Content.
 */
using Xamarin.Forms;
using FieldForce.Core;

namespace FieldForce.Templates
{
    public class MessageProcessorSelector : ContentView
    {
        public static readonly BindableProperty MessageProcessorProperty = BindableProperty.Create(nameof(MessageProcessor), typeof(object), typeof(MessageProcessorSelector), null, BindingMode.TwoWay, null, (s, o1, o2) => ((MessageProcessorSelector)s).OnMessageProcessorChanged());

        public object MessageProcessor { get { return GetValue(MessageProcessorProperty); } set { SetValue(MessageProcessorProperty, value); } }

        void OnMessageProcessorChanged()
        {
            if (MessageProcessor == null)
            {
                Content = null;
                return;
            }

			var key = MessageProcessor.GetType().Name;
			// There is no suffix here, unlike the Context, Footer and Menu selectors.
			if (!(Container.Resolve<ResourceDictionary>(key)?.TryGetValue(key) is DataTemplate template))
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
