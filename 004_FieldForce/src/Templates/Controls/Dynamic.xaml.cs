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
    public partial class Dynamic : ResourceDictionary
    {
        public Dynamic ()
        {
            // Loads the entries declared in the paired markup into this dictionary.
            InitializeComponent();
        }
    }
}
