/*
 * Exposes a XAML-backed resource dictionary as "Photo-DataGrid"; constructing it loads its markup
 * through InitializeComponent.
 */
namespace FieldForce.Templates.DataGridControls
{
	[Core.Expose ( typeof(Xamarin.Forms.ResourceDictionary), "Photo-DataGrid", true )]
	public partial class Photo : Xamarin.Forms.ResourceDictionary
	{
		public Photo()
		{
			InitializeComponent();
		}
	}
}
