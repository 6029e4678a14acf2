/*
 * Resource dictionary whose constructor fills itself with the resources declared in its paired
 * XAML markup.
 */
#pragma warning disable
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), "CVAutoCompleteBox", true)]
    public partial class AutoCompleteBox : global::Xamarin.Forms.ResourceDictionary
    {
        public AutoCompleteBox ()
        {
            // Without this call, the resources declared in the XAML never load and the dictionary
            // stays empty.
            InitializeComponent ();
        }
    }
}
