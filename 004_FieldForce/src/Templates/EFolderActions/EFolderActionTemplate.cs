namespace FieldForce.Templates.EFolderActions
{
    using Xamarin.Forms;

    /// <summary>
    /// Base type for e-folder action template dictionaries. It defines no members.
    /// </summary>
    public abstract class EFolderActionTemplate : ResourceDictionary
    {
    }
}
