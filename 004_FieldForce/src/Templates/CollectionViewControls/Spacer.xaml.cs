/*
 * A resource dictionary tagged by Expose as CVSpacer, whose resources come from its paired XAML
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FieldForce.Core;
using FieldForce.Model;
using FieldForce.XamlControls;
using FieldForce.ControlBindings;
using FieldForce.Controls;

namespace FieldForce.Templates.CollectionViewControls
{
	[Expose (typeof (ResourceDictionary), "CVSpacer", true)]
	public partial class Spacer : ResourceDictionary
	{
		public Spacer ()
		{
			// Loads the resources declared in the XAML; without this call the dictionary stays
			// empty.
			InitializeComponent ();
		}
	}
}
