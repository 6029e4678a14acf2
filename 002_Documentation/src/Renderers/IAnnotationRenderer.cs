/*
 * Contract for rendering an Annotation asynchronously to a byte array.
 */
namespace Documentation.Renderers
{
    using System.Threading.Tasks;
    using Controls;

    public interface IAnnotationRenderer
    {
        Task<byte[]> RenderAnnotationAsync(Annotation annotation);
    }
}
