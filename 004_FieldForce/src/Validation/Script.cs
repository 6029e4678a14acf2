/*
 * Holds a named list of script actions loaded from the child elements of a definition.
 * ValidateAsync runs the actions in order against one Imdb and prefix and collects every string
 * they return. Any returned string counts as a failure for the stop check, and an empty array
 * means success.
 */
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    public class Script
    {
        public Script(MessageProcessorViewModel messageProcessorViewModel, XElement definition)
        {
            Name = definition.AttributeValue("Name");
            StopAfterFailure = definition.AttributeValue("StopAfterFailure", false);
            Actions = ScriptAction.LoadScriptActions(messageProcessorViewModel, definition.Elements());
        }

        public string Name { get; set; }
        public bool StopAfterFailure { get; set; }
        public ScriptAction[] Actions { get; set; }

        public async Task<string[]> ValidateAsync(Imdb imdb, string prefix)
        {
            List<string> validationResults = new List<string>();
            foreach (ScriptAction action in Actions)
            {
                try
                {
                    // An exception is logged and its message added as a result, so later actions
                    // still run unless StopAfterFailure stops them.
                    validationResults.AddRange(await action.ExecuteAsync(imdb, prefix));
                }
                catch (Exception ex)
                {
                    Container.Resolve<Manager>().Log(ex);
                    validationResults.Add(ex.Message);
                }

                // The check looks at all results so far, so any non-empty return counts as a
                // failure, even RegexIsMatch's "True".
                if (StopAfterFailure && validationResults.Any())
                {
                    break;
                }
            }

            return validationResults.ToArray();
        }
    }
}
