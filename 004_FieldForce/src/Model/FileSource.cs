namespace FieldForce.Model
{
    /// <summary>
    /// Where a FileOpener reads its file: the job's configuration package, the user's settings
    /// files or the job's own files.
    /// </summary>
    public enum FileSource
    {
        Configuration,
        Settings,
        Message
    }
}
