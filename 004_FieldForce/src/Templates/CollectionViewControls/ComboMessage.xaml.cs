/*
 * Resource dictionary defined by its XAML, which the constructor loads.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewControls;

[Expose (typeof (ResourceDictionary), "CVComboMessage", true)]
public partial class ComboMessage : ResourceDictionary
{
	public ComboMessage () => InitializeComponent ();
}
