/*
 * Runs the first branch whose condition is true, or the ELSE branch when none is.
 */
using BrivaNix.Exceptions;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class IfBlock : Block, IExecutableBlock
    {
        public async Task ExecuteAsync(ExecutionState state)
        {
            // Counts the input blocks whose key starts with IF, then looks up IF0 to IF{count-1}
            // together with their DO partners. For example, with IF0 and IF1 present and DO1
            // missing, only the IF0/DO0 pair is kept.
            var ifStatementCount = Data.InputBlocks.Count(ib => ib.Key.StartsWith("IF"));

            var IfCompBlocks = new List<Block>();
            var IfDoBlocks = new List<Block>();

            for (int i = 0; i < ifStatementCount; i++)
            {
                var IfBlock = Data.GetInputBlock("IF" + i);
                var DoBlock = Data.GetInnerBlock("DO" + i);

                if (IfBlock != null && DoBlock != null)
                {
                    IfCompBlocks.Add(IfBlock);
                    IfDoBlocks.Add(DoBlock);
                }
            }

            var ElseDoBlock = Data.GetInnerBlock("ELSE");

            if (IfCompBlocks == null || IfDoBlocks == null)
                throw new EngineException("If statements must contain at least one comparison and executable block.", Data.Id);

            if(IfCompBlocks.Count != IfDoBlocks.Count)
                throw new EngineException("If statements must contain at least one comparison and executable block for each section.", Data.Id);

            var isElse = true;

            // Conditions are evaluated in index order and evaluation stops at the first match, so
            // later conditions may never run. A condition that is not a value block, or that
            // yields anything other than the bool true, counts as false.
            for (int i = 0; i < IfCompBlocks.Count; i++)
            {
                if(IfCompBlocks[i] is IValueBlock)
                {
                    var compared = await (IfCompBlocks[i] as IValueBlock).GetValueAsync(state);

                    if ((compared is bool) && (bool)compared == true && IfDoBlocks != null)
                    {
                        await BlockRunner.RunAsync(IfDoBlocks[i], state);
                        isElse = false;
                        break;
                    }
                }
            }

            if (isElse && ElseDoBlock != null)
            {
                await BlockRunner.RunAsync(ElseDoBlock, state);
            }
        }
    }
}
