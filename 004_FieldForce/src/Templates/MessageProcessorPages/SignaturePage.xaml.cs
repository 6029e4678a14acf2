/*
 * Code-behind for a XAML resource dictionary; constructing it loads the resources its paired
 * markup declares.
 */
using FieldForce.Core;
using FieldForce.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.MessageProcessorPages
{
	[Expose(typeof(ResourceDictionary), true)]
	public partial class SignaturePage : ResourceDictionary
	{
		public SignaturePage()
		{
			// Without this call the dictionary stays empty and lookups of its XAML-declared keys
			// fail.
			InitializeComponent();
		}
	}
}
