/*
 * Declares three one-way bindable properties, Iteration, MenuGroups and Localisation, each
 * defaulting to null and read or written through a typed wrapper; all other behaviour comes from
 * RibbonButtonBase.
 */
using Xamarin.Forms;
using FieldForce.Model;

namespace FieldForce.XamlControls
{
    public class MenuGroupRibbonButton : RibbonButtonBase
    {
        /// <summary>
        /// The registered name matches the wrapper property, so XAML bindings and GetValue/SetValue
        /// use the same slot, and OneWay carries values only from the binding source into the
        /// button.
        /// </summary>
        public static readonly BindableProperty IterationProperty = BindableProperty.Create("Iteration", typeof(string), typeof(MenuGroupRibbonButton), null, BindingMode.OneWay);
        public static readonly BindableProperty MenuGroupsProperty = BindableProperty.Create("MenuGroups", typeof(MenuGroup[]), typeof(MenuGroupRibbonButton), null, BindingMode.OneWay);
        public static readonly BindableProperty LocalisationProperty = BindableProperty.Create("Localisation", typeof(Localisation), typeof(MenuGroupRibbonButton), null, BindingMode.OneWay);

        public string Iteration
        {
            get { return (string)GetValue(IterationProperty); }
            set { SetValue(IterationProperty, value); }
        }
        public MenuGroup[] MenuGroups
        {
            get { return (MenuGroup[])GetValue(MenuGroupsProperty); }
            set { SetValue(MenuGroupsProperty, value); }
        }
        public Localisation Localisation
        {
            get { return (Localisation)GetValue(LocalisationProperty); }
            set { SetValue(LocalisationProperty, value); }
        }
        public MenuGroupRibbonButton()
        {

        }
    }
}
