/*
 * Marks the shared state as returned without setting any result data.
 */
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class ReturnBlock : Block, IExecutableBlock
    {
        public Task ExecuteAsync(ExecutionState state)
        {
            state.HasReturned = true;
            return Task.CompletedTask;
        }
    }
}
