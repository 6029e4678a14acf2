/*
 * Returns the IMDB provider that the state holds under this block's own id.
 */
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class InputImdbBlock : Block, IValueBlock
    {
        public Task<dynamic> GetValueAsync(ExecutionState state)
        {
            return Task.FromResult<dynamic>(state.GetIMDBProvider(Data.Id));
        }
    }
}
