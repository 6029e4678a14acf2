/*
 * A resource dictionary whose entries are declared in its paired XAML and loaded when it is
 * constructed.
 */
using FieldForce.Core;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
namespace FieldForce.Templates.CollectionViewControls
{	
	[Expose(typeof(ResourceDictionary), "CVScanditMatrixScanButton", true)]
	public partial class ScanditMatrixScanButton : ResourceDictionary
	{	
		public ScanditMatrixScanButton()
		{
			// Adds the XAML-declared resources to this dictionary; without this call none of them
			// are added.
			InitializeComponent ();
		}
	}
}
