/*
 * Contract for blocks that produce an untyped value from ExecutionState asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace BrivaNix
{
    public interface IValueBlock
    {
        Task<Object> GetValueAsync(ExecutionState state);
    }
}
