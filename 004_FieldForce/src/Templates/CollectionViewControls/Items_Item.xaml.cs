/*
 * Resource dictionary whose entries come from its paired XAML markup, marked with the Expose
 * attribute under the name CVItems_Item.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.ControlBindings;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Templates;
using FieldForce.XamlControls;

namespace FieldForce.Templates.CollectionViewControls
{
	[Expose(typeof(ResourceDictionary), "CVItems_Item", false)]
	public partial class Items_Item : ResourceDictionary
	{
		public Items_Item()
		{
			// Loads the XAML-declared resources into this dictionary; without this call it stays
			// empty.
			this.InitializeComponent();
		}
	}
}
