/*
 * Contract for blocks that run an action against shared ExecutionState.
 */
using System.Threading.Tasks;

namespace BrivaNix
{
    public interface IExecutableBlock
    {
        Task ExecuteAsync(ExecutionState state);
    }
}
