/*
 * Runs the script named by the Script attribute against the current prefix extended by the
 * optional Prefix attribute, and passes that script's messages back as this action's result.
 */
using FieldForce.Core;
using System.Threading.Tasks;
using FieldForce.Binding;
using FieldForce.Model;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class ScriptExecute : ScriptAction
    {
        public override void Initialise()
        {
            Script = Definition.AttributeValue("Script");
            Prefix = Definition.AttributeValue("Prefix") ?? string.Empty;
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            var script = MessageProcessorViewModel.FetchScript(Script);
            // A script name with no script yields no messages rather than an error.
            return script != null ? await script.ValidateAsync(imdb, BindableBase.PrefixDataSource(prefix, Prefix)) : new string[0];
        }

        string Script { get; set; }

        string Prefix { get; set; }
    }
}
