using Xamarin.Forms;
using FieldForce.Core;

namespace FieldForce.Templates.MessageProcessorPages
{
	[Expose(typeof(ResourceDictionary), true)]
	public partial class CommentsPage : ResourceDictionary
	{
		public CommentsPage()
		{
			// Loads the XAML, which adds the "CommentsPage" DataTemplate: the shown list of stock
			// comments, each a button that selects it.
			InitializeComponent();
		}
	}
}
