/*
 * Code-behind for a XAML resource dictionary that is filled from its markup when constructed.
 */
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.XamlControls;

namespace FieldForce.Templates.MessageProcessorPages
{
	[XamlCompilation(XamlCompilationOptions.Skip)]
	[Core.Expose(typeof(ResourceDictionary), true)]
	public partial class DamageCheckPage : ResourceDictionary
	{
		public DamageCheckPage()
		{
			// XAML compilation is skipped, so the markup is parsed here at runtime and its errors
			// appear when the dictionary is constructed, not at build time.
			InitializeComponent();
		}
	}
}
