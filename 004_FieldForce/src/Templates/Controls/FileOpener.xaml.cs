/*
 * Resource dictionary whose entries come from its paired XAML markup, loaded at construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.Core;
using FieldForce.XamlControls;

namespace FieldForce.Templates.Controls
{
	[Expose(typeof(ResourceDictionary), true)]
	public partial class FileOpener : ResourceDictionary
	{
		public FileOpener()
		{
			// Loads the XAML-declared resources; without this call the dictionary stays empty.
			this.InitializeComponent();
		}
	}
}
