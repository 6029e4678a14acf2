using FieldForce.XamlControls;
using Xamarin.Forms;

namespace FieldForce.Views
{
    using Binding = Xamarin.Forms.Binding;
    public partial class MessageManager : ViewBase
    {
        /// <summary>
        /// Builds the view for one message layout entry: a branded button whose content is a
        /// presenter of the layout header. The bindings are relative, so the binding context must
        /// carry Layout and MessageManagerViewModel.
        /// </summary>
        private static View LoadMessageLayoutTemplate()
        {
            var stackLayout = new StackLayout();

            var stackContentButton = new ContentButton();
            stackContentButton.SetBinding(ContentButton.CommandProperty, "MessageManagerViewModel.OpenMessageCommand");
            // The command receives only the layout id, not the layout itself.
            stackContentButton.SetBinding(ContentButton.CommandParameterProperty, "Layout.Id");
            stackContentButton.SetBinding(ContentButton.ManagerProperty, "Layout.Manager");
            stackContentButton.SetBinding(ContentButton.BrandingProperty, "Layout.Manager.Branding");

            var layoutPresenter = new LayoutPresenter
            {
                Margin = new Thickness(6),
                VerticalOptions = LayoutOptions.Center
            };
            layoutPresenter.SetBinding(LayoutPresenter.HeaderLayoutProperty, "Layout");
            // These bindings take the button as their source rather than the binding context, so
            // the header follows the button's colours and fade.
            layoutPresenter.SetBinding(LayoutPresenter.ForegroundProperty, new Binding("ForegroundColor", source: stackContentButton));
            layoutPresenter.SetBinding(LayoutPresenter.FadeValueProperty, new Binding("FadeValue", source: stackContentButton));
            layoutPresenter.SetBinding(LayoutPresenter.ItemForegroundProperty, new Binding("ItemForegroundColor", source: stackContentButton));
            layoutPresenter.SetBinding(LayoutPresenter.HighlightForegroundProperty, new Binding("HighlightForegroundColor", source: stackContentButton));

            stackContentButton.Content = layoutPresenter;
            stackLayout.Children.Add(stackContentButton);
            return stackLayout;
        }

        /// <summary>
        /// The rows of the scrolling list (platforms other than iOS and Android).
        /// </summary>
        private static object LoadRootItemTemplate() => LoadMessageLayoutTemplate();

        /// <summary>
        /// The rows of the CollectionView (iOS and Android); the same button as the scrolling list,
        /// as the canvas-drawn row of CreateMessageTemplate needs renderers that are not here.
        /// </summary>
        private static object LoadCollectionItemTemplate() => LoadMessageLayoutTemplate();
    }
}
