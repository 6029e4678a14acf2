/*
 * Code-behind for a XAML resource dictionary whose constructor loads the resources declared in its
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.MessageProcessorPages
{
	[Core.Expose(typeof(ResourceDictionary), true)]
	public partial class ConfirmationPage : ResourceDictionary
	{
		public ConfirmationPage()
		{
			InitializeComponent();
		}
	}
}
