/*
 * Copies the contents of the store given on the IMDB input into state.ResultData, then marks the
 * state as returned.
 */
using BrivaNix.Exceptions;
using System.Linq;
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class ReturnWithImdbBlock : Block, IExecutableBlock
    {
        public async Task ExecuteAsync(ExecutionState state)
        {
            var imdbBlock = Data.GetInputBlock("IMDB") as IValueBlock;

            if (imdbBlock == null)
            {
                throw new EngineException("IMDB not provided", Data.Id);
            }

            var imdb = await imdbBlock.GetValueAsync(state) as IIMDBProvider;

            if(imdb == null)
            {
                throw new EngineException("IMDB is invalid", Data.Id);
            }

            // HasReturned is set only after the copy succeeds, so a failing read leaves the flag
            // unchanged.
            state.ResultData = (await imdb.GetIMDB())
                .ToDictionary(kp => kp.Key, kp => kp.Value as object);

            state.HasReturned = true;
        }
    }
}
