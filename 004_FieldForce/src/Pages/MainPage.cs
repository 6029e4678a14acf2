using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.MessageProcessors;
using FieldForce.ViewModels;

namespace FieldForce.Pages
{
    /// <summary>
    /// The job's first page: its form, or its e-folder with the menu of actions.
    /// </summary>
    public class MainPage : MessageProcessorPage
    {
        public MainPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, MessageProcessor messageProcessor)
            : base(messageProcessorViewModel, manager)
        {
            MessageProcessor = messageProcessor;
        }

        public MessageProcessor MessageProcessor { get; }

        public bool ShowBack => true;

        public bool ShowMenu => MessageProcessor is EFolderMessageProcessor;

        public override Task<bool> TryNavigateBackAsync() => Task.FromResult(true);

        public override void OnNavigatedTo() => MessageProcessor.OnNavigatedTo();

        public override void OnNavigatedAway(bool isDisposing) => MessageProcessor.OnNavigatedAway(isDisposing);
    }
}
