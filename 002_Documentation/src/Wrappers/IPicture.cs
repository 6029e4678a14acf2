/*
 * Picture created asynchronously in a document from image bytes and size limits.
 */
namespace Documentation.Wrappers
{
    using System.Threading.Tasks;

    public interface IPicture : IEntity
    {
        Task CreateAsync(IDocument document, byte[] imageData, int maxWidth, int maxHeight, bool resizeImage);
    }
}
