/*
 * Runs validation for each entry of a list held in the data store, unless the optional If
 * expression is false. It splits the "<DataSource>.ListItems" value and, for each item passing the
 * Filter, runs a fetched item script and then the child actions with a per-item prefix. Results
 * build up across items. StopAfterFailure can cut the run short, and SuppressFailure can discard
 * the results.
 */
using FieldForce.Core;
using FieldForce.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class Items : ScriptAction
    {
        public string If { get; set; }

        public string DataSource { get; set; }

        public string ItemScript { get; set; }

        public string Filter { get; set; }

        public ScriptAction[] Actions { get; set; }

        public bool StopAfterFailure { get; set; }

        public bool SuppressFailure { get; set; }

        public override void Initialise()
        {
            this.If = this.Definition.AttributeValue("If");
            this.DataSource = this.Definition.AttributeValue("DataSource");
            this.ItemScript = this.Definition.AttributeValue("ItemScript");
            this.StopAfterFailure = this.Definition.AttributeValue("StopAfterFailure", false);
            this.SuppressFailure = this.Definition.AttributeValue("SuppressFailure", false);
            this.Filter = this.Definition.AttributeValue("Filter");
            // Definitions that LoadScriptAction turns into null are dropped rather than kept as
            // empty slots.
            this.Actions = this.Definition.Elements().Select(a => ScriptAction.LoadScriptAction(this.MessageProcessorViewModel, a)).Where(a => a != null).ToArray();
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            // The item script is fetched even when the If test later skips everything. A null
            // script means only the child actions run.
            var childValidationScript = this.MessageProcessorViewModel.FetchScript(this.ItemScript);

            if (!string.IsNullOrEmpty(this.If) && !await this.ExpressionTestAsync(imdb, prefix, this.If))
            {
                return new string[] { };
            }

            string prefixedDataSource = Binding.BindableBase.PrefixDataSource(prefix, DataSource);
            string itemsValue = imdb[prefixedDataSource + ".ListItems"];
            var validationResults = new List<string>();

            foreach (string item in itemsValue.CsvSplit())
            {
                // For a prefixed data source "Rooms" and item "3", the children get the prefix
                // "Rooms.3.", so their own data sources resolve under that item.
                string childPrefix = prefixedDataSource + "." + item + ".";

                if (this.Filter.IsNullOrEmpty() || ScriptAction.ExpressionSimpleTest(imdb, prefix, childPrefix, this.Filter))
                {
                    if (childValidationScript != null)
                    {
                        validationResults.AddRange(await childValidationScript.ValidateAsync(imdb, childPrefix));
                    }

                    foreach (var action in Actions)
                    {
                        validationResults.AddRange(await action.ExecuteAsync(imdb, childPrefix));

                        // This break only leaves the action loop. The matching check below also
                        // ends the item loop, so the run stops at the first item producing any
                        // message.
                        if (this.StopAfterFailure && validationResults.Any())
                        {
                            break;
                        }
                    }

                    if (this.StopAfterFailure && validationResults.Any())
                    {
                        break;
                    }
                }
            }

            // SuppressFailure still runs every script and action, with their side effects, but
            // returns no messages.
            return this.SuppressFailure ? new string[] { } : validationResults.ToArray();
        }
    }
}
