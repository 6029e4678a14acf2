/*
 * Provides a Xamarin.Forms resource dictionary whose entries are defined in its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ObvaTor.Core;
using ObvaTor.XamlControls;

namespace ObvaTor.Templates.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile), Expose(typeof(ResourceDictionary), true)]
    public partial class ItemSelector : ResourceDictionary
    {
		public ItemSelector()
		{
			// Without this call, the XAML-defined entries are never added to the dictionary.
			InitializeComponent();
		}
	}
}
