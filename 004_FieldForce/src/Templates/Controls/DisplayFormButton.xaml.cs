/*
 * Code-behind for a XAML resource dictionary marked with the Expose attribute.
 */
using Xamarin.Forms;
using FieldForce;
using FieldForce.Core;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class DisplayFormButton : ResourceDictionary
    {
        public DisplayFormButton ()
        {
            // Fills the dictionary from its paired XAML markup; skipping it leaves no resources.
            InitializeComponent();
        }
    }
}
