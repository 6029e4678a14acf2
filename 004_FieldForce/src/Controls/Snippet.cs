using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Controls
{
    /// <summary>
    /// A document snippet the user writes for the job: creating one copies the Template file of
    /// the configuration package into the message as Snippets\{id} (plain, so an editor can open
    /// it in place) and keeps its id in DataSource, where a document's InsertSnippetReference
    /// field finds it; it can then be opened again or cleared.
    /// </summary>
    [Expose(typeof(Control))]
    public class Snippet : Control
    {
        string _value;

        public Snippet(Manager manager) : base(manager)
        {
            CreateSnippetCommand = new DebounceRelayCommand(CreateSnippetAsync);
            OpenSnippetCommand = new DebounceRelayCommand(OpenSnippetAsync);
            ClearSnippetCommand = new DebounceRelayCommand(ClearSnippetAsync);
        }

        protected override void Initialise()
        {
            DataSource = PrefixDataSource(Definition.AttributeValue("DataSource"));
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId", Definition.AttributeValue("DataSource")), Definition.AttributeValue("Label"));
            Template = Definition.AttributeValue("Template");
            CreateBinding(() => Value, DataSource);
        }

        public string DataSource { get; private set; }

        /// <summary>
        /// The path in the configuration package of the document a new snippet starts from.
        /// </summary>
        public string Template { get; private set; }

        /// <summary>
        /// The snippet's id; none when there is no snippet.
        /// </summary>
        public string Value
        {
            get => _value;
            set
            {
                if (SetProperty(ref _value, value))
                    RaisePropertyChanged(nameof(HasSnippet));
            }
        }

        public bool HasSnippet => !string.IsNullOrEmpty(Value);

        public ICommand CreateSnippetCommand { get; }

        public ICommand OpenSnippetCommand { get; }

        public ICommand ClearSnippetCommand { get; }

        Message Message => MessageProcessor.MessageProcessorViewModel.Message;

        Localisation Localisation => MessageProcessor.MessageProcessorViewModel.CurrentLocalisation;

        /// <summary>
        /// The snippet's file in the message's folder, with the template's extension.
        /// </summary>
        string SnippetPath => $@"Snippets\{Value}{Path.GetExtension(Template)}";

        async Task CreateSnippetAsync()
        {
            try
            {
                var data = string.IsNullOrEmpty(Template) ? null : Manager.LoadConfigurationData(MessageProcessor.ConfigurationPackage, Template);
                if (data == null)
                {
                    await Manager.DisplayLocalisedAlertAsync(Localisation, "Messages.FailedToLoadFile");
                    return;
                }
                Value = Guid.NewGuid().ToString();
                Manager.SaveMessageData(Message, SnippetPath, data, false);
            }
            catch (Exception ex)
            {
                Manager.Log(ex, $"Failed to create the snippet of {DataSource} from {Template}");
                await Manager.DisplayLocalisedAlertAsync(Localisation, "Messages.FailedToLoadFile");
                return;
            }
            await OpenSnippetAsync();
        }

        async Task OpenSnippetAsync()
        {
            try
            {
                if (!Manager.MessageFileExists(Message, SnippetPath))
                {
                    await Manager.DisplayLocalisedAlertAsync(Localisation, "Messages.FailedToLocateFile");
                    return;
                }
                await Manager.LaunchMessageDataAsync(Message, SnippetPath);
            }
            catch (Exception ex)
            {
                Manager.Log(ex, $"Failed to open the snippet {SnippetPath}");
                await Manager.DisplayLocalisedAlertAsync(Localisation, "Messages.FailedToOpenFile");
            }
        }

        /// <summary>
        /// After the user agrees, deletes the snippet's file and clears its id.
        /// </summary>
        async Task ClearSnippetAsync()
        {
            if (!await Manager.DisplayLocalisedQueryAsync(Localisation, "Messages.ItemRemove", "Messages.Yes", "Messages.No"))
                return;
            try
            {
                Manager.DeleteMessageFile(Message, SnippetPath);
            }
            catch (Exception ex)
            {
                Manager.Log(ex, $"Failed to delete the snippet {SnippetPath}");
            }
            Value = null;
        }
    }
}
