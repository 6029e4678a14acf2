using FieldForce.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Views
{
    public partial class MessageManager : ViewBase
    {
        /// <summary>
        /// Bound to the view model's Manager, IsMenuShown, IsInfoShown, Title and branding image,
        /// so it has no content until a BindingContext is set.
        /// </summary>
        private XamlControls.Chrome Chrome;
        private CollectionView CollectionView;
        private StackLayout Root;

        public MessageManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds two layouts and shows exactly one by idiom: phones get the search box above a
        /// CollectionView, other idioms get a scrolling bindable list with the search box below.
        /// Both bind FilteredLayouts.
        /// </summary>
        private void InitializeComponent()
        {
            Chrome = new XamlControls.Chrome();
            Chrome.SetBinding(XamlControls.Chrome.ManagerProperty, "Manager");
            Chrome.SetBinding(XamlControls.Chrome.IsMenuShownProperty, "Manager.IsMenuShown");
            Chrome.SetBinding(XamlControls.Chrome.IsInfoShownProperty, "Manager.IsInfoShown");
            Chrome.SetBinding(XamlControls.Chrome.TitleProperty, "Title");
            Chrome.SetBinding(XamlControls.Chrome.ImageProperty, "Manager.Branding.MessageManagerImage");

            var listLayout = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                IsVisible = Device.Idiom == TargetIdiom.Phone
            };
            listLayout.Children.Add(CreateSearchBar());

            CollectionView = new CollectionView { VerticalOptions = LayoutOptions.FillAndExpand };
            CollectionView.SetBinding(ItemsView.ItemsSourceProperty, "FilteredLayouts");
            listLayout.Children.Add(CollectionView);

            var compactLayout = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                IsVisible = Device.Idiom != TargetIdiom.Phone
            };

            var compactList = new StackLayout { Spacing = 0 };
            compactList.SetBinding(BindableLayout.ItemsSourceProperty, "FilteredLayouts");
            compactLayout.Children.Add(new ScrollView { Content = compactList, VerticalOptions = LayoutOptions.FillAndExpand });
            compactLayout.Children.Add(CreateSearchBar());

            var footer = new XamlControls.Footer();
            footer.SetBinding(XamlControls.Footer.ManagerProperty, "Manager");
            footer.SetBinding(XamlControls.Footer.BrandingProperty, "Manager.Branding");

            Root = new StackLayout { Spacing = 0 };
            Root.Children.Add(Chrome);
            Root.Children.Add(listLayout);
            Root.Children.Add(compactLayout);
            Root.Children.Add(footer);

            Content = Root;
        }

        /// <summary>
        /// Called once per layout, so each call must return a new view; one view cannot have two
        /// parents.
        /// </summary>
        private View CreateSearchBar()
        {
            var searchFrame = new Frame { Padding = new Thickness(5), HasShadow = false };
            searchFrame.SetBinding(IsVisibleProperty, "IsSearchEnabled");

            var searchEntry = new Entry { HorizontalOptions = LayoutOptions.FillAndExpand };
            searchEntry.SetBinding(IsEnabledProperty, "IsSearchEnabled");

            searchFrame.SetBinding(BackgroundColorProperty, "Manager.Branding.PageBackground");
            searchEntry.SetBinding(Entry.PlaceholderColorProperty, "Manager.Branding.PageForeground");
            // TwoWay so typing updates CurrentSearch and clearing it empties the box.
            searchEntry.SetBinding(Entry.TextProperty, "CurrentSearch", BindingMode.TwoWay);
            searchEntry.SetBinding(BackgroundColorProperty, "Manager.Branding.ItemBackground");
            searchEntry.SetBinding(Entry.TextColorProperty, "Manager.Branding.ItemForeground");
            searchFrame.SetBinding(Frame.BorderColorProperty, "Manager.Branding.ItemBorder");

            var clearButton = new XamlControls.BrandedButton();
            clearButton.SetBinding(XamlControls.BrandedButton.CommandProperty, "ClearSearchCommand");
            clearButton.SetBinding(XamlControls.BrandedButton.ManagerProperty, "Manager");
            clearButton.SetBinding(XamlControls.BrandedButton.BrandingProperty, "Manager.Branding");

            var searchLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            searchLayout.Children.Add(searchEntry);
            searchLayout.Children.Add(clearButton);

            searchFrame.Content = searchLayout;
            return searchFrame;
        }
    }
}
