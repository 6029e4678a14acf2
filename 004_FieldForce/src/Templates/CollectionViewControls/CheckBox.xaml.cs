/*
 * A resource dictionary whose contents come from its paired XAML markup.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewControls
{
	[Expose(typeof(ResourceDictionary), "CVCheckBox", true)]
	public partial class CheckBox : ResourceDictionary
	{
		/// <summary>
		/// The dictionary stays empty until InitializeComponent loads that markup.
		/// </summary>
		public CheckBox() => InitializeComponent();
	}
}
