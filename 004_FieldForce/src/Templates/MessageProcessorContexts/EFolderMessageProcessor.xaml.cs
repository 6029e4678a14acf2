/*
 * Resource dictionary whose entries come only from its paired XAML file, tagged with an Expose
 * attribute and key.
 */
using Xamarin.Forms.Xaml;

using FieldForce.Core;

namespace FieldForce.Templates.MessageProcessorContexts
{
	[Expose(typeof(Xamarin.Forms.ResourceDictionary), "EFolderMessageProcessor-Context", true)]
	public partial class EFolderMessageProcessor : Xamarin.Forms.ResourceDictionary
	{
		public EFolderMessageProcessor()
		{
			// Loads the XAML-declared resources; without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
