/*
 * Writes the COMMENT_BLOCK field to the log with a "Comment: " prefix and changes nothing else.
 */
using System.Threading.Tasks;

namespace BrivaNix.CoreBlocks
{
    public class CommentBlock : Block, IExecutableBlock
    {
        public Task ExecuteAsync(ExecutionState state)
        {
            var comment = Data.GetInputField("COMMENT_BLOCK");
            state.Log("Comment: " + comment);
            return Task.CompletedTask;
        }
    }
}
