/*
 * A resource dictionary tagged by Expose as CVSummary, whose resources come from its paired XAML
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
	[Expose (typeof (ResourceDictionary), "CVSummary", true)]
	public partial class Summary : ResourceDictionary
	{
		public Summary ()
		{
			// Loads the resources declared in the XAML; without this call the dictionary stays
			// empty.
			InitializeComponent ();
		}
	}
}
