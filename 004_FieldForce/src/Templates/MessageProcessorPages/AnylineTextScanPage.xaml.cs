using Xamarin.Forms;
using FieldForce.Core;

namespace FieldForce.Templates.MessageProcessorPages
{
	[Expose(typeof(ResourceDictionary), true)]
	public partial class AnylineTextScanPage : ResourceDictionary
	{
		public AnylineTextScanPage()
		{
			// Loads the XAML, which adds the "AnylineTextScanPage" DataTemplate: Anyline's camera reading
			// printed text under the page's title.
			InitializeComponent();
		}
	}
}
