namespace FieldForce.Model
{
    /// <summary>
    /// Whether a form action's attachment Location names a file or a whole folder of the job.
    /// </summary>
    public enum AttachmentType
    {
        File,
        Folder
    }
}
