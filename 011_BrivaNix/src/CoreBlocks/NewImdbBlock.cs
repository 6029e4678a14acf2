/*
 * Each evaluation builds a new IMDBContainer around a new LorsarixImdbManager instance.
 */
using BrivaNix.CoreBlocks.Utils;
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class NewImdbBlock : Block, IValueBlock
    {
        public Task<dynamic> GetValueAsync(ExecutionState state)
        {
            return Task.FromResult<dynamic>(new IMDBContainer(new LorsarixImdbManager()));
        }
    }
}
