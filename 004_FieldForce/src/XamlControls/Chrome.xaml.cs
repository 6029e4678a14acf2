/*
 * A layout shell that hosts caller-supplied Main, Menu, Context, Footer and Info views and
 * switches the menu between a docked column and a slide-in overlay by comparing the control's
 * width with SnapWidth. The three commands only flip flags (IsShown, IsInfoShown) or ask Manager
 * to sync, and the Animate methods turn those flags into slide and fade motion. Manager supplies
 * configuration that moves the back button, hides the title and sets the snap width. The control's
 * own BindingContext is forwarded to every hosted view, while the inner layout binds to the
 * control itself.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using FieldForce.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.XamlControls
{
    public partial class Chrome : ContentView
    {
        public Chrome()
        {
            // InitializeComponent has to run first because it creates the named elements
            // (LayoutRoot, ContextView, MenuContentView and the rest) that every later line
            // touches.
            InitializeComponent();
            BindInfo();

            // The internal layout binds to this control's properties, whereas the outer
            // BindingContext is passed on to the hosted views in OnBindingContextChanged.
            LayoutRoot.BindingContext = this;

            ToggleCommand = new RelayCommand(Toggle);

            ToggleInfoCommand = new RelayCommand(ToggleInfo);

            SyncCommand = new RelayCommand(Sync);

            // Every resize re-checks whether the menu should be docked or collapsed, and the
            // direct call settles the state for the starting width.
            SizeChanged += (s, e) => UpdateView();
            UpdateView();

            // ContextHeight follows the rendered height of ContextView, so bindings can react to
            // how tall the context area turns out to be.
            ContextView.SizeChanged += (s, e) => ContextHeight = ContextView.Height;
        }

        public bool IsCollapsed
        {
            get => (bool)GetValue(IsCollapsedProperty);
            set => SetValue(IsCollapsedProperty, value);
        }

        public bool ShowMenuButton
        {
            get => (bool)GetValue(ShowMenuButtonProperty);
            set => SetValue(ShowMenuButtonProperty, value);
        }

        public double SnapWidth
        {
            get => (double)GetValue(SnapWidthProperty);
            set => SetValue(SnapWidthProperty, value);
        }

        public double ContextHeight
        {
            get => (double)GetValue(ContextHeightProperty);
            set => SetValue(ContextHeightProperty, value);
        }

        public ICommand ToggleCommand
        {
            get => (ICommand)GetValue(ToggleCommandProperty);
            set => SetValue(ToggleCommandProperty, value);
        }

        /// <summary>
        /// Only the flag changes here; AnimateIsShown does the sliding and ignores the flag unless
        /// the menu is collapsed.
        /// </summary>
        void Toggle() => IsShown = !IsShown;

        public ICommand ToggleInfoCommand
        {
            get => (ICommand)GetValue(ToggleInfoCommandProperty);
            set => SetValue(ToggleInfoCommandProperty, value);
        }

        void ToggleInfo() => IsInfoShown = !IsInfoShown;

        public ICommand SyncCommand
        {
            get => (ICommand)GetValue(SyncCommandProperty);
            set => SetValue(SyncCommandProperty, value);
        }

        /// <summary>
        /// With no Manager assigned, the sync command does nothing.
        /// </summary>
        void Sync() => Manager?.TriggerSync();

        void OnShowMenuChanged()
        {
            // Turning the menu off forces the collapsed state and hides the menu button, and
            // UpdateView then returns early, so the menu cannot be expanded again while ShowMenu
            // is false.
            if (ShowMenu == false)
            {
                IsCollapsed = true;
                ShowMenuButton = false;
            }

            UpdateView();
        }

        void OnManagerChanged()
        {
            if (Manager == null)
                return;

            // The Contains checks mean the button is moved only from the container that actually
            // holds it, so repeated Manager changes move it once at most. In the footer it is
            // inserted at index 0 so it comes first.
            if (Manager.FetchConfigurationValue("Configuration.ShowBackInFooter", false))
            {
                if (HeaderContainer.Children.Contains(BackButton))
                {
                    HeaderContainer.Children.Remove(BackButton);
                    FooterContainer.Children.Insert(0, BackButton);
                }
            }
            else
            {
                if (FooterContainer.Children.Contains(BackButton))
                {
                    FooterContainer.Children.Remove(BackButton);
                    HeaderContainer.Children.Add(BackButton);
                }
            }

            // Title hiding depends partly on Manager configuration, so it is recomputed whenever
            // Manager changes.
            UpdateHideTitle();

            // 1200 is passed with the key; the new SnapWidth is not applied here and takes effect
            // on the next UpdateView, for example after a resize.
            SnapWidth = Manager.FetchConfigurationValue("Configuration.SnapWidth", 1200d);
        }

        /// <summary>
        /// A width strictly greater than SnapWidth docks the menu, otherwise it collapses. With
        /// SnapWidth 1200, a collapsed control at width 1300 expands, an expanded one at 800
        /// collapses, and one at exactly 1200 stays collapsed.
        /// </summary>
        void UpdateView()
        {
            // Nothing is laid out without Content, so there is nothing to rearrange yet.
            if (Content == null)
                return;

            if (!ShowMenu)
                return;

            if (Width > SnapWidth && IsCollapsed)
                Expand();

            if (Width <= SnapWidth && !IsCollapsed)
                Collapse();
        }

        void Collapse()
        {
            IsCollapsed = true;
            IsShown = false;
            // UpdateView only calls this while ShowMenu is true, so the menu button then appears;
            // from other callers it follows ShowMenu.
            ShowMenuButton = ShowMenu;

            MenuContentView.IsVisible = false;
            // In column 1 the menu overlays the main area and stays hidden until AnimateIsShown
            // slides it in.
            Grid.SetRow(MenuContentView, 2);
            Grid.SetRowSpan(MenuContentView, 2);
            Grid.SetColumn(MenuContentView, 1);
        }

        void Expand()
        {
            IsCollapsed = false;
            IsShown = false;
            ShowMenuButton = false;

            // Column 0 makes the menu a permanent side panel. The filler is hidden and
            // TranslationX is reset to 0 because a slide that was cut short could leave the menu
            // offset or the backdrop showing.
            MenuContentFiller.IsVisible = false;
            MenuContentView.IsVisible = true;
            MenuContentView.TranslationX = 0;
            Grid.SetRow(MenuContentView, 2);
            Grid.SetRowSpan(MenuContentView, 2);
            Grid.SetColumn(MenuContentView, 0);
        }

        async void AnimateIsShown()
        {
            // A docked menu is always visible, so animation only applies in the collapsed overlay
            // mode.
            if (!IsCollapsed)
                return;

            // Cancelling first stops a show and a hide from running against each other when the
            // toggle is pressed quickly.
            MenuContentView.CancelAnimations();
            MenuContentFiller.CancelAnimations();

            if (IsShown)
            {
                // The menu starts 300 units to the left and slides in over 250 ms while the
                // backdrop fades in over 100 ms.
                MenuContentView.TranslationX = -300;
                MenuContentFiller.Opacity = 0;
                MenuContentView.IsVisible = true;
                MenuContentFiller.IsVisible = true;
                await Task.WhenAll(
                    MenuContentFiller.FadeTo(1, 100, Easing.CubicInOut),
                    MenuContentView.TranslateTo(0, 0, 250, Easing.CubicInOut)
                );
            }
            else
            {
                await Task.WhenAll(
                    MenuContentFiller.FadeTo(0, 100, Easing.CubicInOut),
                    MenuContentView.TranslateTo(-300, 0, 100, Easing.CubicInOut)
                );
                // Hiding waits for both animations to finish, then hides the views and resets
                // TranslationX so the next show or Expand starts from a known position.
                MenuContentView.IsVisible = false;
                MenuContentFiller.IsVisible = false;
                MenuContentView.TranslationX = 0;
            }
        }

        async void AnimateIsInfoShown()
        {
            InfoView.CancelAnimations();
            InfoFiller.CancelAnimations();

            if (IsInfoShown)
            {
                // The panel starts one own-height above its resting place, so it drops down into
                // view.
                InfoView.TranslationY = 0 - InfoView.Height;
                InfoFiller.Opacity = 0;
                InfoContainer.IsVisible = true;
                InfoFiller.IsVisible = true;
                await Task.WhenAll(
                    InfoFiller.FadeTo(1, 100, Easing.CubicInOut),
                    InfoView.TranslateTo(0, 0, 250, Easing.CubicInOut)
                );
            }
            else
            {
                await Task.WhenAll(
                    InfoFiller.FadeTo(0, 100, Easing.CubicInOut),
                    InfoView.TranslateTo(0, 0 - InfoView.Height, 100, Easing.CubicInOut)
                );
                // InfoContainer is hidden rather than InfoView, and InfoView keeps its off-screen
                // TranslationY until the next show resets it.
                InfoContainer.IsVisible = false;
                InfoFiller.IsVisible = false;
            }
        }

        public View Main
        {
            get => (View)GetValue(MainProperty);
            set => SetValue(MainProperty, value);
        }

        public View Menu
        {
            get => (View)GetValue(MenuProperty);
            set => SetValue(MenuProperty, value);
        }

        public View Context
        {
            get => (View)GetValue(ContextProperty);
            set => SetValue(ContextProperty, value);
        }

        public View Footer
        {
            get => (View)GetValue(FooterProperty);
            set => SetValue(FooterProperty, value);
        }

        public View Info
        {
            get => (View)GetValue(InfoProperty);
            set => SetValue(InfoProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public bool IsShown
        {
            get => (bool)GetValue(IsShownProperty);
            set => SetValue(IsShownProperty, value);
        }

        public bool IsInfoShown
        {
            get => (bool)GetValue(IsInfoShownProperty);
            set => SetValue(IsInfoShownProperty, value);
        }

        public Manager Manager
        {
            get => (Manager)GetValue(ManagerProperty);
            set => SetValue(ManagerProperty, value);
        }

        public bool ShowBack
        {
            get => (bool)GetValue(ShowBackProperty);
            set => SetValue(ShowBackProperty, value);
        }

        public bool EnableSoftBack
        {
            get => (bool)GetValue(EnableSoftBackProperty);
            set => SetValue(EnableSoftBackProperty, value);
        }

        public bool ShowSoftBack
        {
            get => (bool)GetValue(ShowSoftBackProperty);
            set => SetValue(ShowSoftBackProperty, value);
        }

        public bool ShowMenu
        {
            get => (bool)GetValue(ShowMenuProperty);
            set => SetValue(ShowMenuProperty, value);
        }

        public bool ShowInfo
        {
            get => (bool)GetValue(ShowInfoProperty);
            set => SetValue(ShowInfoProperty, value);
        }

        public ICommand BackCommand
        {
            get => (ICommand)GetValue(BackCommandProperty);
            set => SetValue(BackCommandProperty, value);
        }

        public byte[] Image
        {
            get => (byte[])GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public bool HideTitle
        {
            get => (bool)GetValue(HideTitleProperty);
            set => SetValue(HideTitleProperty, value);
        }

        public bool HideTopChrome
        {
            get => (bool)GetValue(HideTopChromeProperty);
            set => SetValue(HideTopChromeProperty, value);
        }

        public bool HideBottomChrome
        {
            get => (bool)GetValue(HideBottomChromeProperty);
            set => SetValue(HideBottomChromeProperty, value);
        }

        /// <summary>
        /// The title is hidden when the configuration asks for it or when the top chrome is hidden.
        /// Without a Manager, only HideTopChrome decides.
        /// </summary>
        void UpdateHideTitle() => HideTitle = (Manager?.FetchConfigurationValue("Configuration.HideTitle", false) ?? false) || HideTopChrome;

        /// <summary>
        /// The soft back control appears only when back is wanted and soft back is enabled, so
        /// either flag alone shows nothing.
        /// </summary>
        void UpdateShowSoftBack() => ShowSoftBack = ShowBack && EnableSoftBack;

        void OnMainChanged()
        {
            // A newly assigned slot view takes the control's BindingContext so it binds to the
            // same data as the page around it.
            if (Main != null)
                Main.BindingContext = BindingContext;

            UpdateView();
        }

        void OnMenuChanged()
        {
            if (Menu != null)
                Menu.BindingContext = BindingContext;

            UpdateView();
        }

        void OnContextChanged()
        {
            if (Context != null)
                Context.BindingContext = BindingContext;

            UpdateView();
        }

        void OnFooterChanged()
        {
            if (Footer != null)
                Footer.BindingContext = BindingContext;

            UpdateView();
        }

        void OnInfoChanged()
        {
            if (Info != null)
                Info.BindingContext = BindingContext;

            UpdateView();
        }

        /// <summary>
        /// Once the base class has updated the context, the new value is pushed into all five
        /// hosted views, because they are placed inside the control's own layout, which binds to
        /// the control rather than to the outer data.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (Main != null)
                Main.BindingContext = BindingContext;

            if (Menu != null)
                Menu.BindingContext = BindingContext;

            if (Context != null)
                Context.BindingContext = BindingContext;

            if (Footer != null)
                Footer.BindingContext = BindingContext;

            if (Info != null)
                Info.BindingContext = BindingContext;

            UpdateView();
        }
    }
}
