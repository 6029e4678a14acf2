/*
 * Provides a XAML-defined resource dictionary, exposed under the key "CVAnnotation", for
 * collection-view templates.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FieldForce.Core;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVAnnotation", true)]
	public partial class Annotation : ResourceDictionary
	{
		public Annotation ()
		{
			// Loads the paired XAML's resources; otherwise this dictionary stays empty.
			InitializeComponent ();
		}
	}
}
