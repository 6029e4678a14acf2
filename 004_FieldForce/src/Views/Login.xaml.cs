/*
 * Builds the login page in code as a scrolling stack of menu, info panel, tappable logo, title,
 * three bound entry fields and reset views, all bound by path to the page's binding context.
 * Colours come from Manager.Branding paths, and the logo's bytes pass through a converter into an
 * image source.
 */
using System;
using System.Globalization;
using System.IO;
using FieldForce.ViewModels;
using Xamarin.Forms;

namespace FieldForce.Views
{
    using Binding = Xamarin.Forms.Binding;
    public partial class Login : ViewBase
    {
        private Entry PasswordEntry;
        private Entry RequestResetPasswordEntry;

        private void InitializeComponent()
        {
            var menu = new ContentView();
            menu.SetBinding(VisualElement.IsVisibleProperty, new Binding("Manager.IsMenuShown", BindingMode.TwoWay));

            var info = new ContentView();
            info.SetBinding(VisualElement.IsVisibleProperty, new Binding("Manager.IsInfoShown", BindingMode.TwoWay));

            var logo = new Image();
            logo.SetBinding(Image.SourceProperty, new Binding("Manager.Branding.LoginImage", converter: new ImageBytesConverter()));
            var logoTap = new TapGestureRecognizer();
            logoTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(LoginViewModel.LoadConfigurationPackageCommand));
            logo.GestureRecognizers.Add(logoTap);

            var title = new Label();
            title.SetBinding(Label.TextProperty, new Binding(nameof(LoginViewModel.Page), BindingMode.TwoWay));
            title.SetBinding(Label.TextColorProperty, "Manager.Branding.PageForeground");

            var clientIdEntry = new Entry();
            var usernameEntry = new Entry();

            PasswordEntry = new Entry { IsPassword = true };
            PasswordEntry.SetBinding(Entry.ReturnCommandProperty, nameof(LoginViewModel.LoginCommand));

            RequestResetPasswordEntry = new Entry();

            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        menu,
                        info,
                        logo,
                        title,
                        CreateField(clientIdEntry, nameof(LoginViewModel.ClientId)),
                        CreateField(usernameEntry, nameof(LoginViewModel.Username)),
                        CreateField(PasswordEntry, nameof(LoginViewModel.Password)),
                        RequestResetPasswordEntry,
                        BuildResetViews()
                    }
                }
            };
        }

        /// <summary>
        /// Binds the entry's text two-way to textPath, makes it read-only while IsLoggedIn is true,
        /// then wraps it in a frame with branding colours.
        /// </summary>
        private static View CreateField(Entry entry, string textPath)
        {
            entry.SetBinding(Entry.TextProperty, new Binding(textPath, BindingMode.TwoWay));
            entry.SetBinding(InputView.IsReadOnlyProperty, new Binding(nameof(LoginViewModel.IsLoggedIn), BindingMode.TwoWay));
            entry.SetBinding(Entry.TextColorProperty, "Manager.Branding.ItemForeground");
            entry.SetBinding(Entry.PlaceholderColorProperty, "Manager.Branding.PageForeground");

            var frame = new Frame { Content = entry };
            frame.SetBinding(VisualElement.BackgroundColorProperty, "Manager.Branding.ItemBackground");
            frame.SetBinding(Frame.BorderColorProperty, "Manager.Branding.ItemBorder");
            return frame;
        }

        private sealed class ImageBytesConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var bytes = value as byte[];
                // Null or empty byte arrays yield no image source, so the logo shows nothing.
                if (bytes == null || bytes.Length == 0)
                {
                    return null;
                }
                // The factory makes a new MemoryStream each time it is called.
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The binding only flows to the image, so nothing is written back.
                return null;
            }
        }
    }
}
