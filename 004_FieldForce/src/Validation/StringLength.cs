/*
 * Returns the character count of its Source as its single value, counting null as 0, so "abc"
 * gives "3".
 */
using FieldForce.Core;
using FieldForce.Model;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class StringLength : ScriptAction
    {
        public override void Initialise()
        {
            Source = new Source(MessageProcessorViewModel, Definition);
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            var value = await Source.GetValueAsync(imdb, prefix);
            return new[] { (value ?? string.Empty).Length.ToString() };
        }

        Source Source { get; set; }
    }
}
