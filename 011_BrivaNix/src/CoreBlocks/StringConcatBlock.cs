/*
 * Joins the text of the values from the LHS and RHS inner blocks. A side that is missing or is not
 * a value block counts as empty, so LHS 3 with no RHS gives "3".
 */
using System;
using System.Threading.Tasks;
using BrivaNix.CoreBlocks.Utils;

namespace BrivaNix.CoreBlocks
{
    public class StringConcatBlock : Block, IValueBlock
    {
        public async Task<Object> GetValueAsync(ExecutionState state)
        {
            IValueBlock leftBlock = Data.GetInnerBlock("LHS") as IValueBlock;
            IValueBlock rightSideBlock = Data.GetInnerBlock("RHS") as IValueBlock;

            object leftValue;

            // The left side is fully awaited before the right side is evaluated.
            if (leftBlock != null)
                leftValue = await leftBlock.GetValueAsync(state);
            else
                leftValue = "";

            object rightValue;

            if (rightSideBlock != null)
                rightValue = await rightSideBlock.GetValueAsync(state);
            else
                rightValue = "";

            return leftValue.ToString() + rightValue.ToString();
        }
    }
}
