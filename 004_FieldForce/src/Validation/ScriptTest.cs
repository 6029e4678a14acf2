/*
 * Conditional validation. When the optional If expression passes, or there is none, the Test
 * expression is evaluated, and a failure yields exactly one message. Both expressions use
 * ExpressionTestAsync with the current prefix.
 */
using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction), "Test")]
    public class ScriptTest : ScriptAction
    {
        public override void Initialise()
        {
            If = Definition.AttributeValue("If");
            Test = Definition.AttributeValue("Test");
            Message = Definition.AttributeValue("Message");
            LocalisationId = Definition.AttributeValue("LocalisationId");
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            var execute = string.IsNullOrEmpty(If);
            if (!execute)
                execute = await ExpressionTestAsync(imdb, prefix, If);

            if (execute)
                if (!await ExpressionTestAsync(imdb, prefix, Test))
                {
                    // The text comes from the current localisation using LocalisationId and
                    // Message. It is then passed through imdb.Merge with the prefix before being
                    // returned.
                    var localisedMessage = MessageProcessorViewModel.CurrentLocalisation.FetchValue(LocalisationId, Message);
                    return new[] { imdb.Merge(prefix, localisedMessage) };
                }

            return new string[0];
        }

        public string If { get; set; }

        public string Test { get; set; }

        public string Message { get; set; }

        public string LocalisationId { get; set; }
    }
}
