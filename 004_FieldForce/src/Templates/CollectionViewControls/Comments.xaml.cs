/*
 * Xamarin.Forms resource dictionary that fills itself from its paired XAML when constructed.
 */
using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewControls
{
	[Core.Expose(typeof(ResourceDictionary), "CVComments", true)]
	public partial class Comments : ResourceDictionary
	{
		public Comments()
		{
			InitializeComponent();
		}
	}
}
