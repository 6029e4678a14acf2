/*
 * Code-behind for a XAML resource dictionary that the Core.Expose attribute registers.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
    [Core.Expose(typeof(ResourceDictionary), true)]
    public partial class ScriptFlow : ResourceDictionary
    {
        public ScriptFlow()
        {
            // Loads the resources declared in the paired XAML; without it the dictionary stays
            // empty.
            InitializeComponent();
        }

    }
}
