/*
 * Contract for rendering a DamageCheck asynchronously to a byte array.
 */
namespace Documentation.Renderers
{
    using System.Threading.Tasks;
    using Controls;

    public interface IDamageCheckRenderer
    {
        Task<byte[]> RenderDamageCheckAsync(DamageCheck damageCheck);
    }
}
