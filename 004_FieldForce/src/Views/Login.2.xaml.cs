using FieldForce.ViewModels;
using FieldForce.Model;
using Xamarin.Forms;

#if __IOS__
using UIKit;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
#endif

namespace FieldForce.Views
{
    public partial class Login : ViewBase
    {
        public Login()
        {

            InitializeComponent();
        }
    }
}
