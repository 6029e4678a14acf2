/*
 * A resource dictionary whose entries come from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
	[FieldForce.Core.Expose(typeof(ResourceDictionary), true)]
	public partial class Video : ResourceDictionary
	{
		public Video ()
		{
			// Loads the XAML-declared resources into this dictionary; without this call it stays
			// empty.
			InitializeComponent ();
		}
	}
}
