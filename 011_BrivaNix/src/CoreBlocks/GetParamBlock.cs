/*
 * Returns the input parameter named by KEY as a string. A missing key gives "", and a present
 * value that is not a string gives null.
 */
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class GetParamBlock : Block, IValueBlock
    {
        public Task<dynamic> GetValueAsync(ExecutionState state)
        {
            var paramKey = Data.GetInputField("KEY");

            if (state.InputParams.ContainsKey(paramKey))
            {
                return Task.FromResult<dynamic>(state.InputParams[paramKey] as string);
            }

            return Task.FromResult<dynamic>("");
        }
    }
}
