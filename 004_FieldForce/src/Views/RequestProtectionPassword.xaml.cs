/*
 * Builds a Xamarin.Forms page from its compiled XAML and binds it to the supplied view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.ViewModels;

namespace FieldForce.Views
{
 [XamlCompilation(XamlCompilationOptions.Compile)]
 public partial class RequestProtectionPassword : ViewBase
 {
  public RequestProtectionPassword(RequestProtectionPasswordViewModel requestProtectionPasswordViewModel)
  {
   InitializeComponent();
		
   // Bindings declared in the loaded XAML resolve against this view model.
   BindingContext = requestProtectionPasswordViewModel;
  }
 }
}
