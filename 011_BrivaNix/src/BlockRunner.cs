using BrivaNix.Exceptions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrivaNix
{
    /// <summary>
    /// Runs blocks one after another; each block's next chain runs after it, and nothing more runs
    /// once the state has returned.
    /// </summary>
    public static class BlockRunner
    {
        public static async Task RunInSeriesAsync(IEnumerable<Block> blocks, ExecutionState state)
        {
            foreach (var block in blocks)
            {
                if (state.HasReturned)
                {
                    return;
                }

                await RunAsync(block, state);
            }
        }

        public static async Task RunAsync(Block block, ExecutionState state)
        {
            if (state.HasReturned)
            {
                return;
            }

            if (!(block is IExecutableBlock executableBlock))
            {
                throw new EngineException($"Block '{block.Data.Type}' cannot be run as a statement", block.Data.Id);
            }

            await executableBlock.ExecuteAsync(state);
            await RunInSeriesAsync(block.Data.NextBlocks, state);
        }
    }
}
