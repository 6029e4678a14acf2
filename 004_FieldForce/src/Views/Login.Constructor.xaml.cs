using FieldForce.ViewModels;
using FieldForce.Model;
using Xamarin.Forms;

#if __IOS__
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
#endif

namespace FieldForce.Views
{
    using Binding = Xamarin.Forms.Binding;
    public partial class Login : ViewBase
    {
        public Login()
        {
            SetBinding(BindingContextProperty, new Binding(nameof(ViewModelLocator.Login), source: Application.Current.Resources[nameof(ViewModelLocator)]));
            InitializeComponent();
        }
    }
}
