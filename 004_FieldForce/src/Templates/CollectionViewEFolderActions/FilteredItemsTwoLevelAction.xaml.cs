/*
 * A XAML-defined ResourceDictionary, tagged through Expose with the name
 * CVFilteredItemsTwoLevelAction.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewEFolderActions {

	[Expose (typeof (ResourceDictionary), "CVFilteredItemsTwoLevelAction", true)]
	public partial class FilteredItemsTwoLevelAction : ResourceDictionary {
		public FilteredItemsTwoLevelAction() {
			// Loads the resources declared in the paired XAML; without this call the dictionary
			// stays empty.
			InitializeComponent ();
		}
	}
}
