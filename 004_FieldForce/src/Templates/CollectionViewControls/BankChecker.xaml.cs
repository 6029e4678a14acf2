/*
 * Code-behind for a resource dictionary defined in XAML, whose constructor loads the markup's
 * resources into this instance.
 */
using FieldForce.ControlBindings;
using FieldForce.Core;
using FieldForce.Effects;
using FieldForce.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
	[Expose(typeof(ResourceDictionary), "CVBankChecker", true)]
	public partial class BankChecker : ResourceDictionary
	{
		public BankChecker()
		{
			// Loads the paired XAML; without this call the dictionary holds none of the resources
			// declared in the markup.
			InitializeComponent();
		}
	}
}
