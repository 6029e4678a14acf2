using Xamarin.Forms;
using FieldForce.Core;

namespace FieldForce.Templates.MessageProcessorPages
{
	[Expose(typeof(ResourceDictionary), true)]
	public partial class BarcodeScanPage : ResourceDictionary
	{
		public BarcodeScanPage()
		{
			// Loads the XAML, which adds the "BarcodeScanPage" DataTemplate: the camera scanner (ZXing)
			// under the page's title.
			InitializeComponent();
		}
	}
}
