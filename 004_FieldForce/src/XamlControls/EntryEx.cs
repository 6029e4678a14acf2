using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// The login page's entry; a plain Entry here, with no renderer of its own.
    /// </summary>
    public class EntryEx : Entry
    {
    }
}
