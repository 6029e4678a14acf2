/*
 * Code-behind for a XAML resource dictionary; constructing it loads the dictionary's entries from
 * the paired markup.
 */
using FieldForce.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using FieldForce.Model;
using FieldForce.Core;
using FieldForce.MessageProcessors;
using FieldForce.EFolderActions;
using FieldForce.ControlBindings;

namespace FieldForce.Templates.CollectionViewEFolderActions
{
	[global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), "CVFilteredItemsTwoLevelAction_Item", true)]
	public partial class FilteredItemsTwoLevelAction_Item : global::Xamarin.Forms.ResourceDictionary
	{
		public FilteredItemsTwoLevelAction_Item ()
		{
			// The dictionary holds no entries until this call loads them from the XAML.
			InitializeComponent ();
		}
	}

}
