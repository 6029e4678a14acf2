/*
 * Exposes a XAML-backed resource dictionary as "Text-DataGrid"; construction loads its markup
 * through InitializeComponent.
 */
namespace FieldForce.Templates.DataGridControls
{
	[Core.Expose ( typeof(Xamarin.Forms.ResourceDictionary), "Text-DataGrid", true )]
	public partial class Text : Xamarin.Forms.ResourceDictionary
	{
		public Text()
		{
			InitializeComponent();
		}
	}
}
