/*
 * Contract for a paragraph: a composite entity that reports its owning text body.
 */
namespace Documentation.Wrappers
{
    public interface IParagraph: ICompositeEntity
    {
        ITextBody OwnerTextBody { get; }
    }
}
