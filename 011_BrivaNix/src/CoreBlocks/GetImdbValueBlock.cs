/*
 * Reads one value from a store. The IMDB input is evaluated and must yield an IIMDBProvider, and
 * the DATASOURCE field is passed to that provider as the key.
 */
using BrivaNix.Exceptions;
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class GetImdbValueBlock : Block, IValueBlock
    {
        public async Task<dynamic> GetValueAsync(ExecutionState state)
        {
            var imdbBlock = Data.GetInputBlock("IMDB") as IValueBlock;

            if (imdbBlock == null)
            {
                throw new EngineException("IMDB must be provided", Data.Id);
            }

            // An input that evaluates to any other type becomes null through the as cast and is
            // rejected below.
            var imdb = await imdbBlock.GetValueAsync(state) as IIMDBProvider;

            if (imdb == null)
            {
                throw new EngineException("The provided IMDB does not exist or is invalid", Data.Id);
            }

            var dataSource = Data.GetInputField("DATASOURCE");
            return await imdb.GetValueAsync(dataSource);
        }
    }
}
