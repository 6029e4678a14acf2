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
    public partial class Display : ResourceDictionary
    {
        public Display ()
        {
            // Loads the markup-declared entries; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
