/*
 * Logs its COMMENT_BLOCK field as CommentBlock does, then runs the blocks nested inside it one
 * after another on the same state.
 */
using System.Linq;
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class CommentCBlock : Block, IExecutableBlock
    {
        public async Task ExecuteAsync(ExecutionState state)
        {
            var comment = Data.GetInputField("COMMENT_BLOCK");
            state.Log("Comment: " + comment);
            await BlockRunner.RunInSeriesAsync(
                Data.InnerBlocks.Values.ToList(), state);
        }
    }
}
