/*
 * Builds a Xamarin.Forms resource dictionary whose entries are defined in the paired XAML markup.
 */
using Xamarin.Forms;
using FieldForce.Core;

namespace FieldForce.Templates.CollectionViewControls
{
	[Expose(typeof(ResourceDictionary), "CVSelector", true)]
	public partial class Selector : global::Xamarin.Forms.ResourceDictionary
	{
		public Selector()
		{
			// Loads the XAML entries into this dictionary; without it the dictionary stays empty.
			InitializeComponent();
		}
	}
}
