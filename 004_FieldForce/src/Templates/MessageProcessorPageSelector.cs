/*
 * Displays the view of the bound MessageProcessorPage. The first time a page is shown, its view is
 * built from a DataTemplate found under the page's type name. That view is stored on the page's
 * View property and reused whenever the same page is shown again. A null page, or a page with no
 * view and no template, leaves Content empty.
 */
using FieldForce.Core;
using FieldForce.Pages;
using FieldForce.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates
{
    public class MessageProcessorPageSelector : ContentView
    {
        public static readonly BindableProperty MessageProcessorPageProperty = BindableProperty.Create(nameof(MessageProcessorPage), typeof(MessageProcessorPage), typeof(MessageProcessorPageSelector), null, BindingMode.TwoWay, null, (s, o1, o2) => ((MessageProcessorPageSelector)s).OnMessageProcessorPageChanged());

        public MessageProcessorPage MessageProcessorPage { get { return (MessageProcessorPage)GetValue(MessageProcessorPageProperty); } set { SetValue(MessageProcessorPageProperty, value); } }

        void OnMessageProcessorPageChanged()
        {
            if (MessageProcessorPage == null)
            {
                Content = null;
                return;
            }

            // Reusing the stored view keeps its state, such as scroll position or entered text,
            // when the page is shown again.
            if (MessageProcessorPage.View != null)
            {
                Content = MessageProcessorPage.View;
            }
            else
            {
                var key = MessageProcessorPage.GetType().Name;
                // Here the dictionary name and the template key are both the bare type name, with
                // no suffix.
                if (!(Container.Resolve<ResourceDictionary>(key)?.TryGetValue(key) is DataTemplate template))
                {
                    Content = null;
                    return;
                }
                MessageProcessorPage.View = (template.CreateContent()).Cast<View>();
                // The page itself is the binding context, so the template binds to page members
                // rather than to a processor.
                MessageProcessorPage.View.BindingContext = MessageProcessorPage;
            }

            Content = MessageProcessorPage.View;
        }
    }
}
