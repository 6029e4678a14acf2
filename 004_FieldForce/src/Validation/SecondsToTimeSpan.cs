/*
 * Reads a count of seconds from a Source and formats it as a TimeSpan string. The result is either
 * stored under PersistDataSource or returned as the single value.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Validation;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class SecondsToTimeSpan : ScriptAction
    {
        public override void Initialise()
        {
            Format = Definition.AttributeValue("Format", "hh\\:mm");
            PersistDataSource = Definition.AttributeValue("PersistDataSource");
            Source = new Source(MessageProcessorViewModel, Definition);
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            // Only a string that parses as a whole number is formatted, and anything else, null
            // included, gives null. With the default "hh\:mm" format (TimeSpan formats need the
            // colon escaped), 3725 seconds gives "01:02". Days are not shown, so 90000 seconds
            // gives "01:00".
            var value = (await Source.GetValueAsync(imdb, prefix)) is string seconds ?
                int.TryParse(seconds, out int s) ? TimeSpan.FromSeconds(s).ToString(Format, CultureInfo.InvariantCulture) : null
                : null;

            // When PersistDataSource is set, the value, even null, is written under the prefix and
            // nothing is returned.
            if (PersistDataSource.HasContent())
            {
                imdb[BindableBase.PrefixDataSource(prefix, PersistDataSource)] = value;
                return Empty;
            }

            return new[] { value };
        }

        string Format { get; set; }

        string PersistDataSource { get; set; }

        Source Source { get; set; }
    }
}
