/*
 * A resource dictionary whose entries come from its paired XAML file, tagged with Core.Expose as
 * "CVHorizontalLayout".
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
	[Core.Expose(typeof(ResourceDictionary), "CVHorizontalLayout", true)]
	public partial class HorizontalLayout: ResourceDictionary
	{
		public HorizontalLayout()
		{
			// Loads the XAML-declared resources; without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
