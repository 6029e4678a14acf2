/*
 * Writes a value into a store. The IMDB input must yield an IIMDBProvider, VALUE must be a value
 * block, and DATASOURCE names the key.
 */
using BrivaNix.Exceptions;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class SetImdbValueBlock : Block, IExecutableBlock
    {
        public async Task ExecuteAsync(ExecutionState state)
        {
            var imdbBlock = Data.GetInputBlock("IMDB") as IValueBlock;

            if (imdbBlock == null)
            {
                throw new EngineException("IMDB must be provided", Data.Id);
            }

            var imdbObject = await imdbBlock.GetValueAsync(state);
            var imdbProvider = imdbObject as IIMDBProvider;

            if (imdbProvider == null)
            {
                throw new EngineException("The provided IMDB does not exist or is invalid", Data.Id);
            }

            var dataSource = Data.GetInputField("DATASOURCE");

            var valueBlock = Data.GetInputBlock("VALUE") as IValueBlock;

            if (valueBlock == null)
            {
                throw new EngineException("Value block must be provided", Data.Id);
            }

            // Conversion uses the invariant culture, so decimal 2.5 is stored as "2.5" on every
            // machine and true as "True". A null value ends up as the empty string.
            string value = Convert.ToString(await valueBlock.GetValueAsync(state), CultureInfo.InvariantCulture) ?? "";

            await imdbProvider.SetValueAsync(dataSource, value);
        }
    }
}
