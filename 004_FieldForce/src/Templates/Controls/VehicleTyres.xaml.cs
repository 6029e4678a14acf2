/*
 * Resource dictionary whose entries are loaded from its paired XAML when constructed.
 */
namespace FieldForce.Templates.Controls
{
	[FieldForce.Core.Expose(typeof(Xamarin.Forms.ResourceDictionary), true)]
	public partial class VehicleTyres : Xamarin.Forms.ResourceDictionary
	{
		public VehicleTyres()
		{
			InitializeComponent();
		}
	}
}
