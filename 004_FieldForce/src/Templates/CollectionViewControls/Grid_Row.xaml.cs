/*
 * A resource dictionary whose entries come from its paired XAML markup.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewControls
{
	[Expose(typeof(ResourceDictionary), "CVGrid_Row", false)]
	public partial class Grid_Row : ResourceDictionary
	{
		public Grid_Row()
		{
			// Loads the XAML-declared resources; without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
