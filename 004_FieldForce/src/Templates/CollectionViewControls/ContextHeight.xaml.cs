/*
 * Defines a Xamarin.Forms resource dictionary whose entries come from its XAML markup.
 */
namespace FieldForce.Templates.CollectionViewControls
{
	[Core.Expose(typeof(Xamarin.Forms.ResourceDictionary), "CVContextHeight", true)]
	public partial class ContextHeight : Xamarin.Forms.ResourceDictionary
	{
	/// <summary>
	/// InitializeComponent loads the XAML, filling this dictionary with its resources.
	/// </summary>
	public ContextHeight() { InitializeComponent(); }
	}
}
