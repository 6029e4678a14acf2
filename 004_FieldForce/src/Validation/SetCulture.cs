/*
 * Switches the selected culture through the view model's command, using the Culture attribute
 * merged with the current prefix. It returns no messages.
 */
using FieldForce.Core;
using FieldForce.Model;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class SetCulture : ScriptAction
    {
        public override void Initialise()
        {
            Culture = Definition.AttributeValue("Culture");
        }

        public override Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            var culture = imdb.Merge(prefix, Culture);
            MessageProcessorViewModel.SetSelectedCultureCommand.Execute(culture);
            return Task.FromResult(new string[0]);
        }

        public string Culture { get; set; }
    }
}
