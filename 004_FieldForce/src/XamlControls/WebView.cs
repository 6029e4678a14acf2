using FieldForce.Model.Web;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// The web page at Location (a file of the app's storage or a web address, as LocationType
    /// says); ErrorLocation is the page for a load that fails. The platform's web view shows it,
    /// sets itself as WebViewModel's WebView and hands the page's calls to WebViewModel.
    /// </summary>
    public class WebView : View
    {
        public static readonly BindableProperty LocationProperty = BindableProperty.Create(nameof(Location), typeof(string), typeof(WebView), null);
        public static readonly BindableProperty LocationTypeProperty = BindableProperty.Create(nameof(LocationType), typeof(LocationType), typeof(WebView), LocationType.FileName);
        public static readonly BindableProperty ErrorLocationProperty = BindableProperty.Create(nameof(ErrorLocation), typeof(string), typeof(WebView), null);
        public static readonly BindableProperty WebViewModelProperty = BindableProperty.Create(nameof(WebViewModel), typeof(IWebViewModel), typeof(WebView), null);

        public string Location { get => (string)GetValue(LocationProperty); set => SetValue(LocationProperty, value); }

        public LocationType LocationType { get => (LocationType)GetValue(LocationTypeProperty); set => SetValue(LocationTypeProperty, value); }

        public string ErrorLocation { get => (string)GetValue(ErrorLocationProperty); set => SetValue(ErrorLocationProperty, value); }

        /// <summary>
        /// The control or view model the page's scripts talk to.
        /// </summary>
        public IWebViewModel WebViewModel { get => (IWebViewModel)GetValue(WebViewModelProperty); set => SetValue(WebViewModelProperty, value); }
    }
}
