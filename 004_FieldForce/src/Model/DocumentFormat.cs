namespace FieldForce.Model
{
    /// <summary>
    /// The file format a document is generated in.
    /// </summary>
    public enum DocumentFormat
    {
        Docx,
        Pdf
    }
}
