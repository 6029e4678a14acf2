/*
 * Code-behind whose constructor fills this resource dictionary from its paired XAML.
 */
using Xamarin.Forms;

using FieldForce.Core;

namespace FieldForce.Templates.CollectionViewControls
{
	[Expose(typeof(ResourceDictionary), "CVItems_Search", true)]
	public partial class Items_Search : ResourceDictionary
	{
		public Items_Search ()
		{
			// Without this call the dictionary stays empty.
			InitializeComponent ();
		}
	}
}
