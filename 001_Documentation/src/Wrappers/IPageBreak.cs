/*
 * Contract for a page break, created by passing in the target document.
 */
namespace Documentation.Wrappers
{
    public interface IPageBreak: IEntity
	{
		void Create(IDocument document);
	}
}
