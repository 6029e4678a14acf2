namespace FieldForce.Model
{
    /// <summary>
    /// Whether drawn text stays on its lines or is broken into lines that fit its width.
    /// </summary>
    public enum Wrapping
    {
        None,
        Wrap
    }
}
