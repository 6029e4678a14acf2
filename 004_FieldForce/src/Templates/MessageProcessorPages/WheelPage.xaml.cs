/*
 * Code-behind for a XAML-defined resource dictionary.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.Core;

namespace FieldForce.Templates.MessageProcessorPages
{
	[Expose (typeof (ResourceDictionary), true)]
	public partial class WheelPage : ResourceDictionary
	{
		public WheelPage ()
		{
			// Loads the paired XAML's resources into this dictionary.
			InitializeComponent ();
		}
	}
}
