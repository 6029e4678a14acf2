namespace FieldForce.Model.Header
{
    /// <summary>
    /// How a row height or column width is read: pixels, a share of the rest, or the content's size.
    /// </summary>
    public enum Unit
    {
        Pixel,
        Star,
        Auto
    }
}
