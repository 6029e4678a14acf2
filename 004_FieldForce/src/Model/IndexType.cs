namespace FieldForce.Model
{
    /// <summary>
    /// How a list picks the index of a new item (see Extensions.GetNextIndex). Identity counts up
    /// from the highest index in use.
    /// </summary>
    public enum IndexType
    {
        Identity
    }
}
