/*
 * Defines a resource dictionary whose entries come from its paired XAML markup.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
	[Expose(typeof(ResourceDictionary), true)]
	public partial class Items : ResourceDictionary
	{
		public Items()
		{
			// Loads the XAML-declared resources; without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
