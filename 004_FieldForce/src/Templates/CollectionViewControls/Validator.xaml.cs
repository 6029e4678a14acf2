/*
 * A ResourceDictionary whose entries come from its paired XAML, which is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
	[FieldForce.Core.Expose(typeof(ResourceDictionary), "CVValidator", true)]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Validator : ResourceDictionary
	{
		public Validator()
		{
			// Loads the XAML-defined resources into this dictionary; without this call it stays
			// empty.
			InitializeComponent();
		}
	}
}
