namespace BrivaNix
{
    /// <summary>
    /// A node of a store read as a tree: a value or a list.
    /// </summary>
    public abstract class TaapObject
    {
    }
}
