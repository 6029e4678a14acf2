/*
 * Code-behind for a resource dictionary whose entries are declared in paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.Core;

namespace FieldForce.Templates.Controls {
	[Expose(typeof(ResourceDictionary), true)]
	public partial class Snippet : ResourceDictionary {
		public Snippet() {
			// Fills this dictionary with the resources declared in the XAML markup.
			InitializeComponent();
		}
	}
}
