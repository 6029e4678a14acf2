using System.Threading.Tasks;
using System.Xml.Linq;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.ViewModels;

namespace FieldForce.MessageProcessors
{
    /// <summary>
    /// A part of the open job shown on a page: a form, an e-folder of actions, the job's files, a
    /// list of items or a web page, built from its Definition over the message's Imdb.
    /// </summary>
    public abstract class MessageProcessor : BindableBase
    {
        string _title;
        double _contextHeight;

        protected MessageProcessor(MessageProcessorViewModel messageProcessorViewModel)
        {
            MessageProcessorViewModel = messageProcessorViewModel;
        }

        public MessageProcessorViewModel MessageProcessorViewModel { get; }

        public Manager Manager => MessageProcessorViewModel.Manager;

        public XElement Definition { get; private set; }

        public string ConfigurationPackage { get; private set; }

        /// <summary>
        /// The definition's Id; an e-folder's is the Id of the action on show.
        /// </summary>
        public virtual string Id => Definition.AttributeValue("Id");

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>
        /// The height of the chrome's context strip above the processor.
        /// </summary>
        public double ContextHeight
        {
            get => _contextHeight;
            set => SetProperty(ref _contextHeight, value);
        }

        protected abstract Task InitialiseAsync(bool suppressSpacer);

        /// <summary>
        /// The page showing the processor has been shown.
        /// </summary>
        public virtual void OnNavigatedTo()
        {
        }

        /// <summary>
        /// The page showing the processor has been left; isDisposing when it is gone for good.
        /// </summary>
        public virtual void OnNavigatedAway(bool isDisposing)
        {
        }

        /// <summary>
        /// The processor for the definition's element (EFolder, Attachments, Items, WebServer; any
        /// other is a form) over imdb, its keys under prefix. suppressSpacer leaves out the space a
        /// form keeps below its controls for the keyboard.
        /// </summary>
        public static async Task<MessageProcessor> LoadMessageProcessorAsync(MessageProcessorViewModel messageProcessorViewModel, XElement definition, string prefix, string configurationPackage, Imdb imdb, bool suppressSpacer = false)
        {
            MessageProcessor messageProcessor;
            switch (definition.Name.LocalName)
            {
                case "EFolder":
                    messageProcessor = new EFolderMessageProcessor(messageProcessorViewModel);
                    break;
                case "Items":
                    messageProcessor = new ItemsMessageProcessor(messageProcessorViewModel);
                    break;
                case "Attachments":
                    messageProcessor = new AttachmentsMessageProcessor(messageProcessorViewModel);
                    break;
                case "WebServer":
                    messageProcessor = new WebServerMessageProcessor(messageProcessorViewModel);
                    break;
                default:
                    messageProcessor = new FormMessageProcessor(messageProcessorViewModel);
                    break;
            }
            messageProcessor.Definition = definition;
            messageProcessor.Prefix = prefix;
            messageProcessor.ConfigurationPackage = configurationPackage;
            messageProcessor.Imdb = imdb;
            messageProcessor.Title = imdb.Merge(prefix, messageProcessorViewModel.CurrentLocalisation?.FetchValue(definition.AttributeValue("LocalisationId"), null)
                ?? definition.AttributeValue("Label", definition.AttributeValue("Title", definition.AttributeValue("Name"))));
            await messageProcessor.InitialiseAsync(suppressSpacer);
            return messageProcessor;
        }
    }
}
