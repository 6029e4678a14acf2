/*
 * Parses the NUM field into a decimal.
 */
using BrivaNix.Exceptions;
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class NumberBlock : Block, IValueBlock
    {
        public Task<dynamic> GetValueAsync(ExecutionState state)
        {
            decimal result;
            var input = Data.GetInputField("NUM");
            // Blockly writes numbers invariantly, whatever the device's language.
            var success = decimal.TryParse(input, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out result);

            if (success)
            {
                return Task.FromResult<dynamic>(result);
            }

            // This throw carries no block id, so the result cannot point at the failing block.
            throw new EngineException($"Value '{input}' is not a number");
        }
    }
}
