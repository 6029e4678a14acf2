/*
 * Runs the blocks nested inside it in series on the shared state and does nothing else.
 */
using System.Linq;
using System.Threading.Tasks;

namespace BrivaNix.StartBlocks
{
    public class StartBlock : Block, IExecutableBlock
    {
        public async Task ExecuteAsync(ExecutionState state)
        {
            await BlockRunner.RunInSeriesAsync(Data.InnerBlocks.Values.ToList(), state);
        }
    }
}
