/*
 * Runs each child script action in order and collects the strings they return, or the message of
 * any exception one throws. These strings become the arguments of a composite format template. The
 * formatted text is written to the prefixed persist data source with an empty result, or it is
 * returned as the single result when no persist target is set.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using SkiaSharp;
using System.Xml.Linq;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class Format : ScriptAction
    {
        public string PersistDataSource { get; set; }
        public string Template { get; set; }

        private ScriptAction[] Actions { get; set; }

        public override void Initialise()
        {
            this.PersistDataSource = this.Definition.AttributeValue("PersistDataSource");
            this.Template = this.Definition.AttributeValue("Template");
            this.Actions = ScriptAction.LoadScriptActions(this.MessageProcessorViewModel, this.Definition.Elements());
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            var validationResults = new List<string>();

            foreach (var action in Actions)
            {
                try
                {
                    // A child that throws does not stop the others. Its exception message takes
                    // its place in the argument list, so later arguments keep their relative
                    // order.
                    validationResults.AddRange(await action.ExecuteAsync(imdb, prefix));
                }
                catch (Exception ex)
                {
                    validationResults.Add(ex.Message);
                }
            }

            // Collected strings are positional arguments. With Template "{0} / {1}" and children
            // returning "A" and "B", the value is "A / B". An index beyond the number of collected
            // strings makes string.Format throw a FormatException.
            var value = string.Format(this.Template, validationResults.ToArray());

            if (this.PersistDataSource.HasContent())
            {
                imdb[BindableBase.PrefixDataSource(prefix, PersistDataSource)] = value;

                return new string[] { };
            }

            return new string[] { value };
        }
    }
}
