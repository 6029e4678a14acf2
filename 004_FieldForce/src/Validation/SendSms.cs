/*
 * Sends one SMS whose recipient and text each come from a Source, evaluated in that order against
 * the current prefix. The action reports no messages.
 */
using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class SendSms : ScriptAction
    {
        public override void Initialise()
        {
            // Each part is the first action inside its child element of that name, or else its
            // merged attribute.
            Recipient = new Source(MessageProcessorViewModel, Definition, "Recipient");
            Message = new Source(MessageProcessorViewModel, Definition, "Message");
        }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            // Either value is null when its source is a nested action that returns no result.
            var recipient = await Recipient.GetValueAsync(imdb, prefix);
            var message = await Message.GetValueAsync(imdb, prefix);

            await MessageProcessorViewModel.Manager.SendSmsAsync(recipient, message);

            return new string[0];
        }

        Source Recipient { get; set; }

        Source Message { get; set; }
    }
}
