/*
 * Exposes a XAML-backed resource dictionary as "Signature-DataGrid"; its constructor loads the
 * markup via InitializeComponent.
 */
namespace FieldForce.Templates.DataGridControls
{
	[Core.Expose ( typeof(Xamarin.Forms.ResourceDictionary), "Signature-DataGrid", true )]
	public partial class Signature : Xamarin.Forms.ResourceDictionary
	{
		public Signature()
		{
			InitializeComponent();
		}
	}
}
