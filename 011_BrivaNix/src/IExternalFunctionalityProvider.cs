/*
 * Contract for an async call taking and returning an untyped object.
 */
using System.Threading.Tasks;

namespace BrivaNix
{
    public interface IExternalFunctionalityProvider
    {
        Task<object> CallAsync(object input); 
    }
}
