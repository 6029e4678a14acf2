/*
 * Reads a value through a Source and tests it against the Expression regex. The single result is
 * "True" or "False".
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class RegexIsMatch : ScriptAction
    {
        public override void Initialise()
        {
            Expression = Definition.AttributeValue("Expression");
            Source = new Source(MessageProcessorViewModel, Definition);
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            string value = await Source.GetValueAsync(imdb, prefix);
            // Both outcomes return one entry, so with StopAfterFailure set, Script stops after
            // this action either way. A null value or pattern makes Regex.IsMatch throw, which
            // Script turns into a result.
            return [Regex.IsMatch(value, Expression).ToString()];
        }

        private string Expression { get; set; }
        private Source Source { get; set; }
    }
}
