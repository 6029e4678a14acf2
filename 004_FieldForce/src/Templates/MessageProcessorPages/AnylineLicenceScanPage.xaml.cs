using Xamarin.Forms;
using FieldForce.Core;

namespace FieldForce.Templates.MessageProcessorPages
{
	[Expose(typeof(ResourceDictionary), true)]
	public partial class AnylineLicenceScanPage : ResourceDictionary
	{
		public AnylineLicenceScanPage()
		{
			// Loads the XAML, which adds the "AnylineLicenceScanPage" DataTemplate: Anyline's camera reading
			// a driving licence under the page's title.
			InitializeComponent();
		}
	}
}
