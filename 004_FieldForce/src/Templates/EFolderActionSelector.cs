/*
 * Shows an e-folder action object as a view. When EFolderAction changes, a resource dictionary and
 * then a data template are looked up, both keyed by the value's runtime type name. The created
 * view gets the value as its binding context, and a null value clears the content.
 */
namespace FieldForce.Templates
{
    using FieldForce.Core;

    using Xamarin.Forms;

    public class EFolderActionSelector : ContentView
    {
        public static readonly BindableProperty EFolderActionProperty = BindableProperty.Create(
            "EFolderAction",
            typeof(object),
            typeof(EFolderActionSelector),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (s, o1, o2) => s.Cast<EFolderActionSelector>().OnEFolderActionChanged());

        private void OnEFolderActionChanged()
        {
            if (this.EFolderAction == null)
            {
                this.Content = null;
                return;
            }

            string actionName = this.EFolderAction.GetType().Name;

            var template = Container.Resolve<ResourceDictionary>(actionName);

            var item = template?.TryGetValue(actionName) as DataTemplate;

            // There is no fallback here, so if either lookup fails the current Content is kept
            // unchanged.
            if (item != null)
            {
                var action = item.CreateContent().Cast<View>();
                action.BindingContext = this.EFolderAction;
                this.Content = action;
            }
        }

        public object EFolderAction
        {
            get { return this.GetValue(EFolderActionProperty); }
            set { this.SetValue(EFolderActionProperty, value); }
        }
    }
}
