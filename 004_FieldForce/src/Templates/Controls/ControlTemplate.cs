namespace FieldForce.Templates.Controls
{
    using Xamarin.Forms;

    /// <summary>
    /// Base type for control template dictionaries. It defines no members.
    /// </summary>
    public class ControlTemplate : ResourceDictionary
    {
    }
}
