/*
 * Builds the message manager page in code: a Chrome holding a search bar, a list of filtered
 * layouts and header and footer buttons, all bound to the locator's view model.
 */
using System.Collections.Generic;
using FieldForce.Converters;
using FieldForce.Core;
using FieldForce.Effects;
using FieldForce.ViewModels;
using FieldForce.XamlControls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace FieldForce.Views
{
    using Binding = Xamarin.Forms.Binding;
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class MessageManager : ViewBase
    {
        public MessageManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page's BindingContext is set first, so that every later binding path without a
        /// source resolves against that view model.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = Xamarin.Forms.Application.Current.Resources;

            SetBinding(BindingContextProperty, new Binding("MessageManager", source: resources["ViewModelLocator"]));

            var chrome = new Chrome();
            chrome.SetBinding(Chrome.ManagerProperty, new Binding("Manager", BindingMode.OneTime));
            chrome.SetBinding(Chrome.IsShownProperty, new Binding("Manager.IsMenuShown", BindingMode.TwoWay));
            chrome.SetBinding(Chrome.IsInfoShownProperty, new Binding("Manager.IsInfoShown", BindingMode.TwoWay));
            chrome.SetValue(Chrome.ShowBackProperty, false);
            chrome.SetValue(Chrome.ShowMenuProperty, false);
            chrome.SetBinding(Chrome.TitleProperty, new Binding("Title"));
            chrome.SetBinding(Chrome.ImageProperty, new Binding("Manager.Branding.MessageManagerImage"));

            Grid CreateSearchGrid()
            {
                var grid = new Grid { ColumnSpacing = 6, Padding = new Thickness(6, 6, 6, 3) };
                grid.SetBinding(IsVisibleProperty, new Binding("IsSearchEnabled"));
                grid.SetBinding(HeightRequestProperty, new Binding("IsSearchEnabled", converter: (IValueConverter)resources["SizeRequestConverter"]));
                grid.SetBinding(BackgroundColorProperty, new Binding("Manager.Branding.PageBackground"));
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var findIcon = new ShapeDisplay { WidthRequest = 32, HeightRequest = 32, Margin = new Thickness(9) };
                findIcon.SetValue(ShapeDisplay.IconProperty, "Find");
                findIcon.SetBinding(ShapeDisplay.ForegroundProperty, new Binding("Manager.Branding.PageForeground"));
                grid.Children.Add(findIcon);

                var searchEntry = new DelayEntry();
                searchEntry.SetBinding(DelayEntry.DelayTextProperty, new Binding("CurrentSearch", BindingMode.TwoWay));
                Grid.SetColumn(searchEntry, 1);
                searchEntry.SetBinding(BackgroundColorProperty, new Binding("Manager.Branding.ItemBackground"));
                searchEntry.SetBinding(Xamarin.Forms.Entry.TextColorProperty, new Binding("Manager.Branding.ItemForeground"));
                searchEntry.SetBinding(BorderEffect.BorderColorProperty, new Binding("Manager.Branding.ItemBorder"));
                grid.Children.Add(searchEntry);

                var clearButton = new ShapeButton();
                clearButton.SetBinding(ContentButton.CommandProperty, new Binding("ClearSearchCommand", BindingMode.OneTime));
                Grid.SetColumn(clearButton, 2);
                clearButton.SetBinding(ContentButton.ManagerProperty, new Binding("Manager", BindingMode.OneTime));
                clearButton.SetBinding(ContentButton.BrandingProperty, new Binding("Manager.Branding"));
                clearButton.SetValue(ShapeButton.IconProperty, "Clear");
                clearButton.WidthRequest = 50;
                clearButton.HeightRequest = 50;
                clearButton.HorizontalOptions = LayoutOptions.End;
                grid.Children.Add(clearButton);

                return grid;
            }

            void ApplyHeader(ContentButton button)
            {
                button.SetBinding(ContentButton.ManagerProperty, new Binding("Manager", BindingMode.OneTime));
                button.SetBinding(ContentButton.BrandingProperty, new Binding("Manager.Branding"));
                button.SetValue(ContentButton.IsHeaderProperty, true);
            }

            var defaultLayout = new StackLayout();
            defaultLayout.Children.Add(CreateSearchGrid());

            var root = new StackLayout { Spacing = 6, Padding = new Thickness(6) };
            root.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("FilteredLayouts"));
            BindableLayout.SetItemTemplate(root, new DataTemplate(LoadRootItemTemplate));
            defaultLayout.Children.Add(new ScrollView { Content = root });

            var collectionView = new CollectionView();
            collectionView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("FilteredLayouts"));
            collectionView.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = 6 };
            collectionView.ItemTemplate = new DataTemplate(LoadCollectionItemTemplate);
            collectionView.Header = CreateSearchGrid();

            var main = new OnPlatform<View> { Default = defaultLayout };
            main.Platforms.Add(new On { Platform = new List<string> { "iOS", "Android" }, Value = collectionView });
            chrome.SetValue(Chrome.MainProperty, (View)main);

            var info = new StackLayout { Orientation = StackOrientation.Horizontal };

            var settingsButton = new HeaderButton();
            ApplyHeader(settingsButton);
            settingsButton.SetValue(HeaderButton.IconProperty, "Setting");
            settingsButton.SetBinding(ContentButton.CommandProperty, new Binding("ShowSettingsCommand", BindingMode.OneTime));
            settingsButton.SetBinding(IsVisibleProperty, new Binding("HasSettings"));
            settingsButton.SetBinding(WidthRequestProperty, new Binding("HasSettings", converter: (IValueConverter)resources["SizeRequestConverter"]));
            settingsButton.SetBinding(HeightRequestProperty, new Binding("HasSettings", converter: (IValueConverter)resources["SizeRequestConverter"], converterParameter: "50"));
            settingsButton.SetValue(ContentButton.HideInfoProperty, true);
            settingsButton.SetBinding(HeaderButton.TextProperty, new Binding("SettingsLabel"));
            info.Children.Add(settingsButton);

            var languageButton = new MenuHeaderButton();
            ApplyHeader(languageButton);
            languageButton.SetBinding(MenuHeaderButton.OptionsProperty, new Binding("Manager.Localisations", converter: (IValueConverter)resources["LocalisationToDictionaryConverter"]));
            languageButton.SetBinding(ContentButton.CommandProperty, new Binding("Manager.SetSelectedCultureCommand", BindingMode.OneTime));
            languageButton.SetValue(MenuHeaderButton.IsVisibleWhenSingleProperty, false);
            languageButton.SetValue(HeaderButton.IconProperty, "globe-europe");
            languageButton.SetValue(ContentButton.HideInfoProperty, true);
            languageButton.SetBinding(HeaderButton.TextProperty, new Binding("Manager.CurrentLocalisation.Name"));
            info.Children.Add(languageButton);

            var helpButton = new MenuHeaderButton();
            ApplyHeader(helpButton);
            helpButton.SetBinding(MenuHeaderButton.OptionsProperty, new Binding("HelpUris"));
            helpButton.SetBinding(ContentButton.CommandProperty, new Binding("ProcessHelpUriCommand", BindingMode.OneTime));
            helpButton.SetValue(HeaderButton.IconProperty, "question-circle");
            helpButton.SetValue(ContentButton.HideInfoProperty, true);
            helpButton.SetBinding(HeaderButton.TextProperty, new Binding("HelpLabel"));
            info.Children.Add(helpButton);

            chrome.SetValue(Chrome.InfoProperty, info);

            var footer = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };

            var shiftButton = new HeaderButton();
            ApplyHeader(shiftButton);
            shiftButton.SetBinding(ContentButton.CommandProperty, new Binding("OpenShiftCommand", BindingMode.OneTime));
            shiftButton.SetBinding(HeaderButton.IconProperty, new Binding("ShiftIcon"));
            shiftButton.SetBinding(HeaderButton.TextProperty, new Binding("ShiftLabel"));
            shiftButton.SetBinding(IsVisibleProperty, new Binding("EnableShift"));
            shiftButton.SetBinding(WidthRequestProperty, new Binding("EnableShift", converter: (IValueConverter)resources["SizeRequestConverter"], converterParameter: "-1"));
            shiftButton.SetBinding(HeightRequestProperty, new Binding("EnableShift", converter: (IValueConverter)resources["SizeRequestConverter"], converterParameter: "50"));
            footer.Children.Add(shiftButton);

            var createButton = new MenuHeaderButton();
            ApplyHeader(createButton);
            createButton.SetBinding(MenuHeaderButton.OptionsProperty, new Binding("CreateJobActions"));
            createButton.SetBinding(ContentButton.CommandProperty, new Binding("CreateMessageCommand", BindingMode.OneTime));
            createButton.SetValue(HeaderButton.IconProperty, "Add");
            createButton.SetBinding(HeaderButton.TextProperty, new Binding("CreateLabel"));
            footer.Children.Add(createButton);

            var filterButton = new MenuHeaderButton();
            ApplyHeader(filterButton);
            filterButton.SetBinding(MenuHeaderButton.OptionsProperty, new Binding("Filters"));
            filterButton.SetBinding(ContentButton.CommandProperty, new Binding("FilterCommand", BindingMode.OneTime));
            filterButton.SetValue(MenuHeaderButton.IsVisibleWhenSingleProperty, false);
            filterButton.SetValue(HeaderButton.IconProperty, "Filter");
            filterButton.SetBinding(HeaderButton.TextProperty, new Binding("FilterLabel"));
            footer.Children.Add(filterButton);

            var sortButton = new MenuHeaderButton();
            ApplyHeader(sortButton);
            sortButton.SetBinding(MenuHeaderButton.OptionsProperty, new Binding("Sorts"));
            sortButton.SetBinding(ContentButton.CommandProperty, new Binding("SortCommand", BindingMode.OneTime));
            sortButton.SetValue(MenuHeaderButton.IsVisibleWhenSingleProperty, false);
            sortButton.SetValue(HeaderButton.IconProperty, "Sort");
            sortButton.SetBinding(HeaderButton.TextProperty, new Binding("SortLabel"));
            footer.Children.Add(sortButton);

            var syncButton = new SpinningHeaderButton();
            ApplyHeader(syncButton);
            syncButton.SetValue(SpinningHeaderButton.IconProperty, "Sync");
            syncButton.SetBinding(ContentButton.CommandProperty, new Binding("SyncCommand", BindingMode.OneTime));
            syncButton.SetBinding(SpinningHeaderButton.IsSpinningProperty, new Binding("Manager.SyncProcessor.IsBusy"));
            syncButton.SetBinding(SpinningHeaderButton.TextProperty, new Binding("SyncLabel"));
            footer.Children.Add(syncButton);

            chrome.SetValue(Chrome.FooterProperty, footer);

            Chrome = chrome;
            Root = root;
            CollectionView = collectionView;

            Content = chrome;
        }
    }
}
