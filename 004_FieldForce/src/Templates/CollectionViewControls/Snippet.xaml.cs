/*
 * Backs a XAML resource dictionary whose entries come from its paired markup when constructed.
 */
using FieldForce.ControlBindings;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
	[Core.Expose(typeof(ResourceDictionary), "CVSnippet", true)]
	public partial class Snippet : ResourceDictionary
	{
		public Snippet()
		{
            // Loads the markup's resources into this dictionary before anyone can read it.
            InitializeComponent();
		}
	}
}
