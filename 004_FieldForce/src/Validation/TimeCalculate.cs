/*
 * Adds or subtracts two "hours:minutes" values read from the ValueA and ValueB sources. It returns
 * one string holding the total hours, zero-padded, and the minutes. Hours may go past 24, so
 * values are parsed by hand rather than with TimeSpan.Parse.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class TimeCalculate : ScriptAction
	{
		enum Operators
		{
			Add,
			Subtract
		}

		Source SourceA { get; set; }
		Source SourceB { get; set; }

		Operators Operator { get; set; }

		public override void Initialise()
		{
			// If Operator is absent, it defaults to Add.
			Operator = Definition.AttributeValue("Operator", Operators.Add);
			SourceA = new Source(MessageProcessorViewModel, Definition, "ValueA");
			SourceB = new Source(MessageProcessorViewModel, Definition, "ValueB");
		}

        public override async Task<string[]> ExecuteAsync(Model.Imdb imdb, string prefix)
        {
            TimeSpan result = TimeSpan.Zero;

            var valueA = ParseTotalTimeSpan(await SourceA.GetValueAsync(imdb, prefix));
            var valueB = ParseTotalTimeSpan(await SourceB.GetValueAsync(imdb, prefix));

            switch (Operator)
            {
                case Operators.Add:
                    result = valueA + valueB; break;
                case Operators.Subtract:
                    result = valueA - valueB; break;
            }

            // For example, 30:45 plus 2:20 is 33 hours 5 minutes. TotalHours is 33.08, truncated
            // to 33, so the result is "33:05".
            return new[] { $"{(int)result.TotalHours:00}:{result.Minutes:00}" };
        }

        TimeSpan ParseTotalTimeSpan(string value)
        {
            //Parse the timespan here. Timespan can contain hours, which exceeds timespan limits by only using TimeSpan.Parse, so we add manually.
            var components = value.Split(":", StringSplitOptions.None);

			// The value must contain a colon, and any parts after the second one are ignored. For
			// example, "30:45" gives 30 hours plus 45 minutes.
			return TimeSpan.FromHours(double.Parse(components[0], CultureInfo.InvariantCulture)) + TimeSpan.FromMinutes(double.Parse(components[1], CultureInfo.InvariantCulture));
        }
    }
}
