/*
 * Page break wrapper that is created into a given document.
 */
namespace Documentation.Wrappers
{
    public interface IPageBreak : IEntity
    {
        void Create(IDocument document);
    }
}
