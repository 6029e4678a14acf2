/*
 * Evaluates a test expression against the data store. Only when the test holds does it run the
 * child actions in order, collecting their messages and turning any exception into its message.
 * With StopAfterFailure set, the loop ends as soon as anything has been collected. A false test
 * gives an empty result.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class If : ScriptAction
    {
        private string Test { get; set; }

        private bool StopAfterFailure { get; set; }

        private ScriptAction[] Actions { get; set; }

        public override void Initialise()
        {
            this.Test = this.Definition.AttributeValue("Test");
            this.StopAfterFailure = this.Definition.AttributeValue("StopAfterFailure", false);
            this.Actions = ScriptAction.LoadScriptActions(this.MessageProcessorViewModel, this.Definition.Elements());
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            var validationResults = new System.Collections.Generic.List<string>();

            // The test runs once before any child, so changes the children make to the store do
            // not re-evaluate it.
            if (await this.ExpressionTestAsync(imdb, prefix, this.Test))
            {
                foreach (var action in Actions)
                {
                    try
                    {
                        validationResults.AddRange(await action.ExecuteAsync(imdb, prefix));
                    }
                    catch (Exception ex)
                    {
                        validationResults.Add(ex.Message);
                    }

                    // The check looks at the whole list, so the first child that returns any
                    // message, or throws, ends the loop. With the flag off, every child runs.
                    if (this.StopAfterFailure && validationResults.Any())
                    {
                        break;
                    }
                }
            }

            return validationResults.ToArray();
        }
    }
}
