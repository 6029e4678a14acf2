using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FieldForce.ControlBindings;
using FieldForce.Core;
using FieldForce.EFolderActions;
using FieldForce.ViewModels;

namespace FieldForce.MessageProcessors
{
    /// <summary>
    /// An e-folder: a menu of actions (its elements), each opening its processor in the main area;
    /// the first form action's is shown to begin with.
    /// </summary>
    public class EFolderMessageProcessor : MessageProcessor
    {
        MessageProcessor _messageProcessor;
        string _actionId;

        public EFolderMessageProcessor(MessageProcessorViewModel messageProcessorViewModel)
            : base(messageProcessorViewModel)
        {
            EFolderActionBindingHub = new EFolderActionBindingHub(messageProcessorViewModel.Manager);
        }

        public EFolderActionBindingHub EFolderActionBindingHub { get; }

        public EFolderAction[] EFolderActions { get; private set; }

        /// <summary>
        /// The processor of the action on show.
        /// </summary>
        public MessageProcessor MessageProcessor
        {
            get => _messageProcessor;
            private set => SetProperty(ref _messageProcessor, value);
        }

        /// <summary>
        /// The Id of the action on show, which its menu row highlights.
        /// </summary>
        public override string Id => _actionId;

        protected override async Task InitialiseAsync(bool suppressSpacer)
        {
            EFolderActions = Definition.Elements().Select(e => EFolderAction.Load(this, e)).Where(a => a != null).ToArray();
            EFolderActionBindingHub.Update(EFolderActions);
            var first = Flatten(EFolderActions).OfType<FormAction>().FirstOrDefault();
            if (first != null)
                await first.ExecuteAsync();
        }

        static IEnumerable<EFolderAction> Flatten(IEnumerable<EFolderAction> actions)
        {
            return actions.SelectMany(a => new[] { a }.Concat(a is GroupedItems group ? Flatten(group.EFolderActions) : Enumerable.Empty<EFolderAction>()));
        }

        /// <summary>
        /// Shows the action's processor in the main area, leaving the one on show. id is the Id
        /// that the menu row highlighting it has: the action's own by default, an item's for the
        /// item rows of an action.
        /// </summary>
        public void Show(EFolderAction action, MessageProcessor messageProcessor, string id = null)
        {
            MessageProcessor?.OnNavigatedAway(true);
            _actionId = id ?? action.Id;
            MessageProcessor = messageProcessor;
            RaisePropertyChanged(nameof(Id));
            messageProcessor.OnNavigatedTo();
        }

        public override void OnNavigatedTo() => MessageProcessor?.OnNavigatedTo();

        public override void OnNavigatedAway(bool isDisposing) => MessageProcessor?.OnNavigatedAway(isDisposing);
    }
}
