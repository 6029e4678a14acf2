/*
 * Resource dictionary filled solely from its paired XAML file, tagged with an Expose attribute and
 * key.
 */
using Xamarin.Forms.Xaml;

using FieldForce.Core;

namespace FieldForce.Templates.MessageProcessorContexts
{
	[Expose(typeof(Xamarin.Forms.ResourceDictionary), "FormMessageProcessor-Context", true)]
	public partial class FormMessageProcessor : Xamarin.Forms.ResourceDictionary
	{
		public FormMessageProcessor()
		{
			// Populates this dictionary from the XAML markup; nothing else adds entries.
			InitializeComponent();
		}
	}
}
