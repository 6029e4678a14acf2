using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// The scroll view of the pages' main and menu areas; Scrolled tells where it has moved to.
    /// </summary>
    public class NotifyScrollView : ScrollView
    {
    }
}
