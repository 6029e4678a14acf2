namespace Documentation.Wrappers
{
    /// <summary>
    /// Paragraphs and tables in order: the body of the document or of a table cell, into which
    /// snippets, page breaks and tables are inserted and from which shows are removed.
    /// </summary>
    public interface ITextBody : ICompositeEntity
    {
    }
}
