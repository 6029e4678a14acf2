using FieldForce.Core;
using FieldForce.Model;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewControls
{
    // NOTE : If updated, make sure to update new styles with the default style key within Theme / AppStyle.xaml

    [Expose(typeof(ResourceDictionary), "CVLicenceScanButton", true)]
    public partial class LicenceScanButton : ResourceDictionary
	{
        public LicenceScanButton()
        {
            // Loads the paired XAML into this dictionary; without it the "LicenceScanButton"
            // template is never added.
            InitializeComponent();
        }
	}
}
