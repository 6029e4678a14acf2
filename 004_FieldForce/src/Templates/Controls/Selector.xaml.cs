/*
 * A resource dictionary whose entries come from its paired XAML markup.
 */
using FieldForce.Core;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls {
	[Expose( typeof( ResourceDictionary ), true )]
	public partial class Selector : ResourceDictionary {

		public Selector() {
			// Entries exist only after this call parses the XAML.
			InitializeComponent();
		}

	}

}
