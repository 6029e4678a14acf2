/*
 * Resource dictionary whose entries come from its paired XAML markup, tagged by the Expose
 * attribute with a name.
 */
using System.Runtime.CompilerServices;
using FieldForce.ControlBindings;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
	[Expose(typeof(ResourceDictionary), "CVItemSelector_Item", true)]
	public partial class ItemSelector_Item : ResourceDictionary
	{
		#region Constructors

		public ItemSelector_Item()
		{
			// Loads the XAML-defined resources into this dictionary; without this call it stays
			// empty.
			InitializeComponent();
		}

		#endregion
	}
}
