/*
 * Runs each child action in order and collects their results, plus the message of any exception.
 * It then joins the non-empty results with a separator, which is ", " by default. The joined text
 * is written to the prefixed persist data source with an empty result, or it is returned as the
 * single result when no persist target is set.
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
    public class Join : ScriptAction
    {
        public string PersistDataSource { get; set; }
        public string Separator { get; set; }

        private ScriptAction[] Actions { get; set; }

        public override void Initialise()
        {
            this.PersistDataSource = this.Definition.AttributeValue("PersistDataSource");
            this.Separator = this.Definition.AttributeValue("Separator", ", ");
            this.Actions = ScriptAction.LoadScriptActions(this.MessageProcessorViewModel, this.Definition.Elements());
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            var validationResults = new System.Collections.Generic.List<string>();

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
            }

            // Entries failing HasContent are dropped before joining. Results "A", "" and "B" give
            // "A, B" rather than "A, , B", and no content at all gives an empty string.
            var value = string.Join(this.Separator, validationResults.Where(i => i.HasContent()));

            if (this.PersistDataSource.HasContent())
            {
                imdb[BindableBase.PrefixDataSource(prefix, this.PersistDataSource)] = value;

                return new string[] { };
            }

            return new string[] { value };
        }
    }
}
