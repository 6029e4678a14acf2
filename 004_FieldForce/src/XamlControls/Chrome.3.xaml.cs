using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    public partial class Chrome : ContentView
    {
    }
}
