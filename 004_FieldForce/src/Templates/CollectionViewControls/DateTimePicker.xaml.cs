/*
 * Defines a resource dictionary, tagged with an Expose attribute under the name CVDateTimePicker,
 * whose contents come from its paired XAML markup.
 */
namespace FieldForce.Templates.CollectionViewControls {
	//----------------------------------------------------------------
	// DateTimePicker
	// A CollectionView template to select a datetime value.
	//----------------------------------------------------------------
	[FieldForce.Core.Expose(typeof(Xamarin.Forms.ResourceDictionary), "CVDateTimePicker", true)]
	public partial class DateTimePicker : global::Xamarin.Forms.ResourceDictionary {
		public DateTimePicker() {
			// Loads the resources declared in the paired XAML; without this call the dictionary
			// stays empty.
			this.InitializeComponent();
		}
	}
}
