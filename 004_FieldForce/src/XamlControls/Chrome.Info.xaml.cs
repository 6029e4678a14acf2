using System.IO;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    public partial class Chrome : ContentView
    {
        /// <summary>
        /// Builds the info panel's header above the Info slot and gives each of its views the
        /// binding of the same place in CreateBindings.
        /// </summary>
        void BindInfo()
        {
            var bindings = CreateBindings();
            var index = 0;
            void Set(BindableObject target, BindableProperty property)
            {
                // A section whose source the Manager lacks stays hidden.
                if (property == IsVisibleProperty)
                    bindings[index].FallbackValue = false;
                target.SetBinding(property, bindings[index++]);
            }

            var downloads = new Label();
            Set(downloads, Label.TextProperty);

            var configurationPackagesCount = new Label();
            var configurationPackagesList = List("Id");
            var configurationPackagesTitle = new Label { Text = "Configuration packages", FontAttributes = FontAttributes.Bold };
            var extract = Queue("Extracting", Set);
            var upload = Queue("Sending", Set);
            Set(configurationPackagesCount, Label.TextProperty);
            Set(configurationPackagesCount, Label.TextColorProperty);
            Set(configurationPackagesList, BindableLayout.ItemsSourceProperty);
            Set(configurationPackagesTitle, Label.TextColorProperty);

            var email = Contact("Support e-mail", Set);
            var phone = Contact("Support phone", Set);

            var applicationName = new Label { FontAttributes = FontAttributes.Bold };
            Set(applicationName, Label.TextColorProperty);
            Set(applicationName, Label.TextProperty);

            var views = new View[] { applicationName, Row(new Label { Text = "Downloads" }, downloads), extract, upload,
                Row(configurationPackagesTitle, configurationPackagesCount), configurationPackagesList, email, phone };
            for (var i = 0; i < views.Length; i++)
                InfoLayout.Children.Insert(i, views[i]);
        }

        /// <summary>
        /// A transfer queue: shown while it has items, with a spinner, the items' titles and the
        /// number pending.
        /// </summary>
        View Queue(string title, System.Action<BindableObject, BindableProperty> set)
        {
            var titleLabel = new Label { Text = title, FontAttributes = FontAttributes.Bold };
            var list = List("Title");
            var rule = new BoxView();
            var indicator = new ActivityIndicator { HeightRequest = 20 };
            indicator.SetBinding(ActivityIndicator.IsRunningProperty, "Count");
            var pending = new Label { Text = "Pending" };
            var count = new Label();
            var section = new StackLayout { Children = { Row(indicator, titleLabel), rule, list, Row(pending, count) } };
            set(section, IsVisibleProperty);
            set(titleLabel, Label.TextColorProperty);
            set(list, BindableLayout.ItemsSourceProperty);
            set(rule, HeightRequestProperty);
            set(rule, BoxView.ColorProperty);
            set(pending, Label.TextColorProperty);
            set(indicator, BindingContextProperty);
            set(count, Label.TextColorProperty);
            set(count, Label.TextProperty);
            return section;
        }

        View Contact(string title, System.Action<BindableObject, BindableProperty> set)
        {
            var titleLabel = new Label { Text = title, FontAttributes = FontAttributes.Bold };
            var value = new Entry { IsReadOnly = true };
            var section = new StackLayout { Children = { titleLabel, value } };
            set(section, IsVisibleProperty);
            set(titleLabel, Label.TextColorProperty);
            set(value, Entry.TextProperty);
            set(value, Entry.TextColorProperty);
            return section;
        }

        /// <summary>
        /// A list of the items' text at path, in the page's foreground colour.
        /// </summary>
        StackLayout List(string path)
        {
            var list = new StackLayout();
            BindableLayout.SetItemTemplate(list, new DataTemplate(() =>
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, path);
                label.SetBinding(Label.TextColorProperty, Bind("Manager.Branding.PageForeground"));
                return label;
            }));
            return list;
        }

        static StackLayout Row(params View[] views)
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal };
            foreach (var view in views)
                row.Children.Add(view);
            return row;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(Image))
            {
                var image = Image;
                HeaderImage.Source = image == null ? null : ImageSource.FromStream(() => new MemoryStream(image));
            }
        }
    }
}
