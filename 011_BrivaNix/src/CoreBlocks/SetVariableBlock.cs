/*
 * Evaluates the VALUE block and passes the result as it is to the state under the name in the VAR
 * field.
 */
using BrivaNix.Exceptions;
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class SetVariableBlock : Block, IExecutableBlock
    {
        public async Task ExecuteAsync(ExecutionState state)
        {
            var variableName = Data.GetInputField("VAR");

            var valueBlock = Data.GetInputBlock("VALUE") as IValueBlock;

            if (valueBlock == null)
            {
                throw new EngineException("Value block expected", Data.Id);
            }

            var value = await valueBlock.GetValueAsync(state);
            state.SetVariable(variableName, value);
        }
    }
}
