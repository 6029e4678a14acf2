/*
 * A resource dictionary whose entries come from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FieldForce.Core;
using FieldForce.XamlControls;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class TextScanButton : ResourceDictionary
    {
        public TextScanButton()
        {
			// Loads the resources declared in the XAML; without this call the dictionary stays
			// empty.
			InitializeComponent();
		}
	}
}
