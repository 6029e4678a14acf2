/*
 * Defines a resource dictionary whose contents come from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
	[FieldForce.Core.Expose(typeof(ResourceDictionary), true)]
	public partial class WebViewControl : ResourceDictionary
	{
		public WebViewControl()
		{
			// Loads the XAML-declared resources; without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
