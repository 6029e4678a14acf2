using System.Threading.Tasks;

namespace Documentation.Wrappers
{
    public interface IPicture : IEntity
    {
        /// <summary>
        /// With resizeImage, the image is fitted within maxWidth and maxHeight; resizeImage defaults
        /// to false and scaleRatio to 1.
        /// </summary>
        Task CreateAsync(IDocument document, byte[] imageData, int maxWidth, int maxHeight, bool resizeImage = false, double scaleRatio = 1);
    }
}
