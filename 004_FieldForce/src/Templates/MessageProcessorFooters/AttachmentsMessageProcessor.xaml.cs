/*
 * Code-behind for a XAML-defined resource dictionary, tagged with Expose as
 * "AttachmentsMessageProcessor-Footer".
 */
namespace FieldForce.Templates.MessageProcessorFooters
{
	using Core;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	[Expose(typeof(ResourceDictionary), "AttachmentsMessageProcessor-Footer", true)]
	public partial class AttachmentsMessageProcessor : ResourceDictionary
	{
		public AttachmentsMessageProcessor()
		{
			// Loads the entries declared in the paired XAML; without it the dictionary stays
			// empty.
			this.InitializeComponent();
		}
	}
}
