/*
 * Code-behind for a XAML resource dictionary that, unlike its siblings here, has no Expose
 * attribute.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
    public partial class Fallback : ResourceDictionary
    {
        public Fallback ()
        {
            InitializeComponent();
        }
    }
}
