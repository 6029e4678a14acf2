/*
 * Returns one message: its Message attribute merged with the data store under the given prefix.
 */
using System.Threading.Tasks;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class ValidationMessage : ScriptAction
    {
        string Message { get; set; }

        public override void Initialise()
        {
            this.Message = this.Definition.AttributeValue("Message");
        }

        public override Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            // It always returns one message, so in a Switch case with StopAfterFailure, any later
            // actions are skipped.
            return Task.FromResult(new[] {imdb.Merge(prefix, this.Message)});
        }
    }
}
