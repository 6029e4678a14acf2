/*
 * Code-behind for a XAML resource dictionary, tagged by an Expose attribute as "CVText".
 */
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls {
	[global::FieldForce.Core.Expose (typeof(Xamarin.Forms.ResourceDictionary), "CVText", true)]
	public partial class Text : global::Xamarin.Forms.ResourceDictionary {
		public Text () {
			// Loads the resources declared in the paired XAML markup into this dictionary.
			this.InitializeComponent ();
		}
	}
}
