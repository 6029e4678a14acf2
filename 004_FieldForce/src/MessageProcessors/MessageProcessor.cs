using FieldForce.ViewModels;

namespace FieldForce.MessageProcessors
{
    /// <summary>
    /// A part of the open job (form, menu, ...) run for the message processor view model.
    /// </summary>
    public abstract class MessageProcessor
    {
        protected MessageProcessor(MessageProcessorViewModel messageProcessorViewModel)
        {
            MessageProcessorViewModel = messageProcessorViewModel;
        }

        public MessageProcessorViewModel MessageProcessorViewModel { get; }
    }
}
