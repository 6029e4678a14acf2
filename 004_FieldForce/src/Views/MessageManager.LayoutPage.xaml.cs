/*
 * Builds the message list's item template and loads a layout's states into _Layout; each message
 * is drawn on a Canvas whose renderer comes from the item through a converter looked up by key.
 */
using FieldForce.ViewModels;
using FieldForce.XamlControls.Renderers;
using BrivaNix;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Views
{
    public partial class MessageManager : ViewBase
    {
        public void CreatePage(TheLayout theLayout)
        {
            _Layout.Layout = (Model.Header.Layout)theLayout.originalLayout;
            _Layout.StateLayouts = theLayout.StateLayouts;
            _Layout.CurrentStateLayout = theLayout.CurrentState;
            //even for states layouts, defaining the Current state layout and refreshing is the way to recalculate label
        }

        private DataTemplate CreateMessageTemplate()
        {
            return new DataTemplate(() =>
            {
                var canvas = new Canvas { Margin = new Thickness(6d, 0d) };
                // The "." path binds the whole message item; if the key is not found, the
                // converter is null and the item is passed on unconverted.
                canvas.SetBinding(Canvas.RendererProperty, new Binding(".", converter: FindConverter("MessageManagerLayoutRendererConverter")));
                return new ContentView { Content = canvas };
            });
        }

        private IValueConverter FindConverter(string key)
        {
            // Page resources win; a key found here that holds a non-converter yields null without
            // trying the application resources.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value as IValueConverter;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            return null;
        }
    }
}
