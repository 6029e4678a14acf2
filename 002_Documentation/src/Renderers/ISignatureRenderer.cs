/*
 * Contract for rendering a Signature asynchronously to a byte array.
 */
namespace Documentation.Renderers
{
    using System.Threading.Tasks;
    using Controls;

    public interface ISignatureRenderer
    {
        Task<byte[]> RenderSignatureAsync(Signature signature);
    }
}
