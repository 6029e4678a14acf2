using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.MessageProcessors;
using FieldForce.ViewModels;

namespace FieldForce.Pages
{
    /// <summary>
    /// A form opened from the job's main page (an item, a popup, a script's form), shown over it
    /// until back is pressed.
    /// </summary>
    public class FormPage : MessageProcessorPage
    {
        public FormPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, MessageProcessor messageProcessor)
            : base(messageProcessorViewModel, manager)
        {
            MessageProcessor = messageProcessor;
        }

        public MessageProcessor MessageProcessor { get; }

        public override Task<bool> TryNavigateBackAsync() => Task.FromResult(true);

        public override void OnNavigatedTo() => MessageProcessor.OnNavigatedTo();

        public override void OnNavigatedAway(bool isDisposing) => MessageProcessor.OnNavigatedAway(isDisposing);
    }
}
