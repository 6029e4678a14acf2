/*
 * A resource dictionary whose entries come from its paired XAML.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewControls
{
	[Expose(typeof(ResourceDictionary), "CVScriptButton", true)]
	public partial class ScriptButton : ResourceDictionary
	{
		public ScriptButton()
		{
			// Without this call, the dictionary stays empty.
			this.InitializeComponent();
		}
	}
}
