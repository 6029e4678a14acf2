/*
 * Returns the TEXT field unchanged, for use as a string value by other blocks.
 */
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class StringBlock : Block, IValueBlock
    {
        public Task<dynamic> GetValueAsync(ExecutionState state)
        {
            return Task.FromResult<dynamic>(Data.GetInputField("TEXT"));
        }
    }
}
