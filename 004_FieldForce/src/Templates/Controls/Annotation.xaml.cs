/*
 * Resource dictionary whose entries come from its paired XAML markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#pragma warning disable IDE1006

namespace FieldForce.Templates.Controls
{
	using Core;
	
	[Expose(typeof(ResourceDictionary), true)]
	public partial class Annotation :ResourceDictionary
	{
		public Annotation()
		{
			// Loads the XAML-declared resources; skipping this leaves the dictionary empty.
			InitializeComponent();
		}
	}
}
#pragma warning restore IDE1006
