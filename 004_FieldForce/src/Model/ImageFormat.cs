namespace FieldForce.Model
{
    /// <summary>
    /// The file format an image builder encodes its picture in.
    /// </summary>
    public enum ImageFormat
    {
        Png,
        Jpeg
    }
}
