using ObvaTor.Core;
using Xamarin.Forms;

namespace ObvaTor.Templates.CollectionViewControls;

[Expose (typeof (ResourceDictionary), "CVComboMessage", true)]
public partial class ComboMessage : ResourceDictionary
{
	/// <summary>
	/// Loads the ComboMessage data template from the paired XAML.
	/// </summary>
	public ComboMessage () => InitializeComponent ();
}
