/*
 * Works as a script-level switch. It runs the actions of the first case whose Test expression
 * holds, or those of the Default case when none matches. Initialise turns each Case child of
 * Definition into a Case holding its loaded child actions, and it drops any child that loads as
 * null. A Case runs its actions in order and gathers the messages they return. An exception is
 * gathered as its message.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class Switch : ScriptAction
    {
        public Case[] Cases { get; set; }

        public Case Default { get; set; }

        public override void Initialise()
        {
            // Case order follows document order, which matters because ExecuteAsync stops at the
            // first case that matches.
            this.Cases = (from c in Definition.Elements("Case")
                select new Case { Test = c.AttributeValue("Test"), StopAfterFailure = c.AttributeValue("StopAfterFailure", false), Actions = (from a in c.Elements()
                        select ScriptAction.LoadScriptAction(this.MessageProcessorViewModel, a)).Where(a => a != null).ToArray() }).ToArray();

            // Default is optional, and its Test attribute is never read.
            var defaultElement = this.Definition.Element("Default");
            
            if (defaultElement != null)
                Default = new Case { StopAfterFailure = defaultElement.AttributeValue("StopAfterFailure", false), Actions = (from a in defaultElement.Elements()
                        select ScriptAction.LoadScriptAction(this.MessageProcessorViewModel, a)).Where(a => a != null).ToArray() };
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            foreach (var @case in Cases)
            {
                // Only the first matching case runs; later cases are not tested at all.
                if (await ExpressionTestAsync(imdb, prefix, @case.Test))
                    return await @case.ExecuteAsync(imdb, prefix);
            }
            // With no matching case and no Default, the switch yields Empty.
            return Default == null ? Empty : await Default.ExecuteAsync(imdb, prefix);
        }

        public class Case
        {
            public string Test { get; set; }
            public bool StopAfterFailure { get; set; }
            public ScriptAction[] Actions { get; set; }

            public async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
            {
                var validationResults = new System.Collections.Generic.List<string>();

                foreach (var action in this.Actions)
                {
                    try
                    {
                        validationResults.AddRange(await action.ExecuteAsync(imdb, prefix));
                    }
                    catch (Exception ex)
                    {
                        validationResults.Add(ex.Message);
                    }

                    // Any collected message counts as failure. For example, if A returns nothing
                    // and B returns one message, C is skipped.
                    if (this.StopAfterFailure && validationResults.Any())
                        break;
                }

                return validationResults.ToArray();
            }
        }
    }
}
