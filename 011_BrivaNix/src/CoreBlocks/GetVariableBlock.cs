/*
 * Returns the value stored under the name in the VAR field. A missing name throws an
 * EngineException without a block id. A null value, including one that was never set, throws with
 * this block's id.
 */
using BrivaNix.Exceptions;
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class GetVariableBlock : Block, IValueBlock
    {
        public Task<dynamic> GetValueAsync(ExecutionState state)
        {
            var variableName = Data.GetInputField("VAR");

            if (variableName == null)
            {
                throw new EngineException("Get Variable block must have a value in the name selector.");
            }

            var variableValue = state.GetVariable(variableName);

            if (variableValue == null)
            {
                throw new EngineException($"Variable '{variableName}' is being used before it is set", Data.Id);
            }

            return Task.FromResult<dynamic>(variableValue);
        }
    }
}
