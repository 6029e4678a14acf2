namespace FieldForce.Templates.EFolderActions
{
    using Xamarin.Forms;

    /// <summary>
    /// Base type for dictionaries that EFolderActionSelector resolves by action type name.
    /// </summary>
    public abstract class EFolderActionTemplate : ResourceDictionary
    {
    }
}
