/*
 * Paragraph wrapper that holds children and exposes its owning text body.
 */
namespace Documentation.Wrappers
{
    public interface IParagraph : ICompositeEntity
    {
        ITextBody OwnerTextBody { get; }
    }
}
