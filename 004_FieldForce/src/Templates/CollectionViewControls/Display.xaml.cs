/*
 * Code-behind for a Xamarin.Forms resource dictionary filled from its paired XAML markup.
 */
namespace FieldForce.Templates.CollectionViewControls
{
    using global::FieldForce.Core;

    [Expose(typeof(global::Xamarin.Forms.ResourceDictionary), "CVDisplay", true)]
    public partial class Display : global::Xamarin.Forms.ResourceDictionary
    {
        public Display()
        {
            // Loads the XAML-declared resources into this dictionary.
            this.InitializeComponent();
        }
    }
}
