using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.MessageProcessorPages
{
	[Core.Expose(typeof(ResourceDictionary), true)]
	[XamlFilePath("Templates\\MessageProcessorPages\\ConfirmationPage.xaml")]
	public partial class ConfirmationPage : ResourceDictionary
	{
		public ConfirmationPage()
		{
			// ShowConfirmInline hides the footer chrome and shows the inline confirm button
			// instead.
			InitializeComponent();
		}
	}
}
