/*
 * Backs a XAML resource dictionary, tagged through Expose with the key CVFormAction.
 */
using FieldForce.Core;
using FieldForce.EFolderActions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace FieldForce.Templates.CollectionViewEFolderActions
{
	[Expose(typeof(ResourceDictionary), "CVFormAction", true)]
	public partial class FormAction : ResourceDictionary
	{
		public FormAction()
		{
			// Loads the paired XAML's resources; without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
