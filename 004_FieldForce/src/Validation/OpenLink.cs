/*
 * Merges Imdb values under the caller's prefix into the Url attribute and opens the result with
 * the Xamarin.Essentials Launcher. Returns no messages; any exception goes up to the calling
 * script.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class OpenLink : ScriptAction
    {
        private string Url { get; set; }

        public override void Initialise()
        {
            Url = Definition.AttributeValue("Url");
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            await Launcher.OpenAsync(imdb.Merge(prefix, Url));
            return [];
        }
    }
}
