/*
 * Converts a time string to whole seconds using Format, which defaults to hours and minutes. If
 * PersistDataSource is set, it stores the result in the data store; otherwise it returns the
 * result.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using FieldForce.Binding;
using FieldForce.Core;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
	public class TimeSpanToSeconds : ScriptAction
	{
		string Format { get; set; }
		string PersistDataSource { get; set; }
		Source Source { get; set; }

		public override void Initialise()
		{
			this.Format = Definition.AttributeValue("Format", "hh\\:mm");
			this.PersistDataSource = Definition.AttributeValue("PersistDataSource");
			this.Source = new Source(MessageProcessorViewModel, Definition);
		}

		public override async Task<string[]> ExecuteAsync(Model.Imdb imdb, string prefix)
		{

			var value = await Source.GetValueAsync(imdb, prefix);
			// For example, "01:30" becomes "5400". A value that does not match Format gives null.
			var result = TimeSpan.TryParseExact(value, Format, CultureInfo.InvariantCulture, out var timeSpan) ? $"{(int)timeSpan.TotalSeconds}" : null;

			// When the result is stored, it returns Empty, so a Switch case does not see the
			// seconds as a message.
			if (this.PersistDataSource.HasContent())
			{
				imdb[BindableBase.PrefixDataSource(prefix, this.PersistDataSource)] = result;
				return Empty;
			}

			return new[] { result };
        }
	}
}
