/*
 * Code-behind whose constructor fills this resource dictionary from its paired XAML markup.
 */
using ObvaTor.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObvaTor.Templates.EFolderActions
{
	[Expose(typeof(ResourceDictionary), true)]
	public partial class ShowAttachmentsAction : ResourceDictionary
	{
		public ShowAttachmentsAction()
		{
			// Loads the XAML resources; without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
