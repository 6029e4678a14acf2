namespace FieldForce.Model.Web
{
    /// <summary>
    /// What a web view's Location names: a file of the app's storage (FileName, also called
    /// Local) or a web address (WebUri).
    /// </summary>
    public enum LocationType
    {
        FileName,
        WebUri,
        Local = FileName
    }
}
