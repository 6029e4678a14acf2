using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.MessageProcessors;

namespace FieldForce.EFolderActions
{
    /// <summary>
    /// An entry of an e-folder's menu, registered with [Expose(typeof(EFolderAction))] under its
    /// XML element's name; executing it shows what it opens.
    /// </summary>
    public abstract class EFolderAction : NotifyBase
    {
        bool _hasValidationError;
        bool _isShown = true;

        protected EFolderAction()
        {
            ExecuteCommand = new DebounceRelayCommand(ExecuteAsync);
        }

        public EFolderMessageProcessor EFolderMessageProcessor { get; private set; }

        public Manager Manager => EFolderMessageProcessor.Manager;

        public XElement Definition { get; private set; }

        public string Id { get; private set; }

        public string Label { get; private set; }

        /// <summary>
        /// The number shown on the entry's badge; none when empty.
        /// </summary>
        public string Number { get; private set; }

        /// <summary>
        /// How many steps the entry is indented under the one before it.
        /// </summary>
        public int Indent { get; private set; }

        public bool HasValidationError
        {
            get => _hasValidationError;
            set => SetProperty(ref _hasValidationError, value);
        }

        public bool IsShown
        {
            get => _isShown;
            set => SetProperty(ref _isShown, value);
        }

        public ICommand ExecuteCommand { get; }

        public abstract Task ExecuteAsync();

        /// <summary>
        /// Shows the message processor of the definition in the e-folder, on the e-folder's values.
        /// </summary>
        protected async Task ShowAsync(XElement definition)
        {
            var processor = await MessageProcessor.LoadMessageProcessorAsync(EFolderMessageProcessor.MessageProcessorViewModel, definition, EFolderMessageProcessor.Prefix, EFolderMessageProcessor.ConfigurationPackage, EFolderMessageProcessor.Imdb);
            await Manager.BeginInvokeOnMainThreadAsync(() => EFolderMessageProcessor.Show(this, processor));
        }

        protected virtual void Initialise()
        {
        }

        /// <summary>
        /// The action of the definition, or null when its element names no action.
        /// </summary>
        public static EFolderAction Load(EFolderMessageProcessor eFolderMessageProcessor, XElement definition)
        {
            var action = Container.Resolve<EFolderAction>(definition.Name.LocalName);
            if (action == null)
                return null;
            action.EFolderMessageProcessor = eFolderMessageProcessor;
            action.Definition = definition;
            action.Id = definition.AttributeValue("Id") ?? Guid.NewGuid().ToString();
            action.Label = eFolderMessageProcessor.Imdb.Merge(eFolderMessageProcessor.Prefix,
                eFolderMessageProcessor.MessageProcessorViewModel.CurrentLocalisation?.FetchValue(definition.AttributeValue("LocalisationId"), null) ?? definition.AttributeValue("Label"));
            action.Number = definition.AttributeValue("Number");
            action.Indent = definition.AttributeValue("Indent", 0);
            action.Initialise();
            return action;
        }
    }
}
