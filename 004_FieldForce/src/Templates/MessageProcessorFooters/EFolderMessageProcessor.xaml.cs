/*
 * Resource dictionary that gets its entries from its paired XAML file, tagged with an Expose
 * attribute and key.
 */
using Xamarin.Forms.Xaml;

using FieldForce.Core;

namespace FieldForce.Templates.MessageProcessorFooters
{
	[Expose(typeof(Xamarin.Forms.ResourceDictionary), "EFolderMessageProcessor-Footer", true)]
	public partial class EFolderMessageProcessor : Xamarin.Forms.ResourceDictionary
	{
		public EFolderMessageProcessor()
		{
			// Parses the paired XAML into this dictionary, which has no other entries.
			InitializeComponent();
		}
	}
}
