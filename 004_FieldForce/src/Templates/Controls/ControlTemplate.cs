namespace FieldForce.Templates.Controls
{
    using Xamarin.Forms;

    /// <summary>
    /// Dictionaries that ControlSelector resolves by control type name or "Fallback".
    /// </summary>
    public class ControlTemplate : ResourceDictionary
    {
    }
}
