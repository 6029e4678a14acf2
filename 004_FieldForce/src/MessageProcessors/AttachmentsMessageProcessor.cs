using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Model.Header;
using FieldForce.ViewModels;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.MessageProcessors
{
    /// <summary>
    /// The job's files (those under its message folder but Data.json), a row each showing the
    /// file's name, folder and when it was sent; a row opens its file, deletes it after asking, or
    /// sends it as a message. Its definition is an Attachments element (Label is the heading):
    /// each AttachmentMessage child (Label, Form, ConfirmationMessage, MarkAsSent, DataItem
    /// children) is offered on every row to send that file, each GroupAttachmentMessage child (the
    /// same attributes) in the heading to send all the files. The message goes to the job's sender
    /// in the job's thread, with the data items' values (merged from the job's values) and a copy
    /// of the files; a ConfirmationMessage is asked first, and MarkAsSent keeps the time each file
    /// was sent in the job's value Attachments.&lt;path&gt;.Sent and saves the job. A file the
    /// user picks is added to the job's Files folder under its own name. The DocumentTemplate
    /// elements of a DocumentTemplates child are offered to generate that document and open it,
    /// those of an AttachDocumentTemplates child to generate it into the Files folder; the
    /// document is made from the package's template with the job's values, after the template's
    /// ConfirmationTemplate is confirmed, and with its DataItems set: these answers and items go
    /// into the document only, not into the job. RequestFilename is not asked: a document is
    /// named after its template and the time.
    /// </summary>
    public class AttachmentsMessageProcessor : MessageProcessor
    {
        const string DataFile = "Data.json";
        const string FilesFolder = "Files";

        ObservableCollection<Layout> _filteredLayouts = new ObservableCollection<Layout>();
        LayoutDefinition _layoutDefinition;

        public AttachmentsMessageProcessor(MessageProcessorViewModel messageProcessorViewModel)
            : base(messageProcessorViewModel)
        {
            OpenFileCommand = new DebounceRelayCommand<Layout>(OpenFileAsync);
            DeleteFileCommand = new DebounceRelayCommand<Layout>(DeleteFileAsync);
            SendFileCommand = new DebounceRelayCommand<AttachmentMessageItem>(item => SendAsync(new GroupedAttachmentMessageItem { Iterations = new[] { item.Iteration }, AttachmentMessage = item.AttachmentMessage }));
            SendFilesCommand = new DebounceRelayCommand<AttachmentMessage>(message => SendAsync(new GroupedAttachmentMessageItem { Iterations = FilteredLayouts.Select(l => l.Id).ToArray(), AttachmentMessage = message }));
            AddFileCommand = new DebounceRelayCommand(AddFileAsync);
            GenerateDocumentCommand = new DebounceRelayCommand<DocumentTemplate>(template => GenerateDocumentAsync(template, Manager.LaunchTempDataAsync));
            AttachDocumentCommand = new DebounceRelayCommand<DocumentTemplate>(template => GenerateDocumentAsync(template, AttachDocumentAsync));
        }

        /// <summary>
        /// The heading over the files.
        /// </summary>
        public string Label => Title;

        /// <summary>
        /// A header layout per file; its Id is the file's path in the message folder.
        /// </summary>
        public ObservableCollection<Layout> FilteredLayouts
        {
            get => _filteredLayouts;
            private set => SetProperty(ref _filteredLayouts, value);
        }

        /// <summary>
        /// The messages a single file is sent as.
        /// </summary>
        public AttachmentMessage[] AttachmentMessages { get; private set; }

        /// <summary>
        /// The messages all the files are sent as.
        /// </summary>
        public AttachmentMessage[] GroupAttachmentMessages { get; private set; }

        /// <summary>
        /// Runs with the row's layout.
        /// </summary>
        public ICommand OpenFileCommand { get; }

        /// <summary>
        /// Runs with the row's layout.
        /// </summary>
        public ICommand DeleteFileCommand { get; }

        /// <summary>
        /// Runs with the AttachmentMessageItem of the row's file (its Iteration) and the message picked.
        /// </summary>
        public ICommand SendFileCommand { get; }

        /// <summary>
        /// Runs with the group message picked.
        /// </summary>
        public ICommand SendFilesCommand { get; }

        /// <summary>
        /// Adds the file the user picks.
        /// </summary>
        public ICommand AddFileCommand { get; }

        public bool ShowAddFile => true;

        /// <summary>
        /// The documents offered to generate and open.
        /// </summary>
        public DocumentTemplate[] DocumentTemplates { get; private set; }

        /// <summary>
        /// The documents offered to generate into the job's files.
        /// </summary>
        public DocumentTemplate[] AttachDocumentTemplates { get; private set; }

        /// <summary>
        /// Runs with the DocumentTemplate picked.
        /// </summary>
        public ICommand GenerateDocumentCommand { get; }

        /// <summary>
        /// Runs with the DocumentTemplate picked.
        /// </summary>
        public ICommand AttachDocumentCommand { get; }

        Message Message => MessageProcessorViewModel.Message;

        protected override Task InitialiseAsync(bool suppressSpacer)
        {
            AttachmentMessages = Definition.Elements("AttachmentMessage").Select(e => new AttachmentMessage(e)).ToArray();
            GroupAttachmentMessages = Definition.Elements("GroupAttachmentMessage").Select(e => new AttachmentMessage(e)).ToArray();
            DocumentTemplates = LoadDocumentTemplates("DocumentTemplates");
            AttachDocumentTemplates = LoadDocumentTemplates("AttachDocumentTemplates");
            _layoutDefinition = new LayoutDefinition
            {
                Rows = Enumerable.Range(0, 3).Select(r => new HeaderRowDefinition { Height = 1, Unit = Unit.Auto }).ToArray(),
                Headers = new HeaderDefinition[]
                {
                    new HeaderFieldDefinition { Row = 0, DataSource = "Filename", IsBold = true, FontSize = 16 },
                    new HeaderFieldDefinition { Row = 1, DataSource = "Folder", FontSize = 12 },
                    new HeaderFieldDefinition { Row = 2, DataSource = "Sent", FontSize = 12 }
                }
            };
            Refresh();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Files may have come or gone while another action was on show.
        /// </summary>
        public override void OnNavigatedTo() => Refresh();

        public override void OnNavigatedAway(bool isDisposing)
        {
            if (!isDisposing)
                return;
            foreach (var layout in FilteredLayouts)
                layout.Dispose();
            FilteredLayouts = new ObservableCollection<Layout>();
        }

        /// <summary>
        /// Builds the rows again from the files of the message folder.
        /// </summary>
        void Refresh()
        {
            var layouts = ListFiles(string.Empty).Where(p => p != DataFile).Select(path =>
            {
                var sent = Imdb[SentDataSource(path)];
                var values = new Dictionary<string, string>
                {
                    ["Filename"] = path.Contains("\\") ? path.Substring(path.LastIndexOf('\\') + 1) : path,
                    ["Folder"] = path.Contains("\\") ? path.Substring(0, path.LastIndexOf('\\')) : null,
                    ["Sent"] = sent.HasContent() ? string.Format(MessageProcessorViewModel.CurrentLocalisation?.FetchValue("Attachments.Sent", null) ?? "Sent {0}", sent) : null
                };
                return new Layout(Manager, l => ((Manager)l).CurrentLocalisation, Manager, Message, new Imdb(values), path, null, _layoutDefinition, this);
            }).ToArray();
            foreach (var old in FilteredLayouts)
                old.Dispose();
            FilteredLayouts = new ObservableCollection<Layout>(layouts);
        }

        /// <summary>
        /// The paths of the files under folder and its folders, folder's own first.
        /// </summary>
        IEnumerable<string> ListFiles(string folder)
        {
            string Combine(string name) => folder.Length == 0 ? name : folder + "\\" + name;
            return Manager.ListMessageFiles(Message, folder).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).Select(Combine)
                .Concat(Manager.ListMessageFolders(Message, folder).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).SelectMany(f => ListFiles(Combine(f))));
        }

        string SentDataSource(string path) => PrefixDataSource(Prefix, $"Attachments.{path}.Sent");

        /// <summary>
        /// The DocumentTemplate elements of the definition's child called name, labelled in the
        /// current language.
        /// </summary>
        DocumentTemplate[] LoadDocumentTemplates(string name) => Definition.Element(name)?.Elements("DocumentTemplate")
            .Select(e => new DocumentTemplate(e, false))
            .Select(t =>
            {
                t.Label = MessageProcessorViewModel.CurrentLocalisation?.FetchValue(t.LocalisationId, t.Label) ?? t.Label;
                return t;
            })
            .ToArray() ?? new DocumentTemplate[0];

        async Task AddFileAsync()
        {
            try
            {
                using (var file = await Manager.PickFileAsync(new string[0]))
                {
                    if (file == null)
                        return;
                    using (var stream = Manager.OpenMessageWriteStream(Message, FilesFolder + "\\" + file.Name))
                        await file.Stream.CopyToAsync(stream);
                }
            }
            catch (Exception ex)
            {
                Manager.Log(ex);
                await Manager.DisplayLocalisedAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToLoadFile");
            }
            await Manager.BeginInvokeOnMainThreadAsync(Refresh);
        }

        /// <summary>
        /// Makes the document of template and hands it to use with its name, "{template name}
        /// {time}.{format}" (as PreviewDocument names it), once the template's ConfirmationTemplate,
        /// if any, is confirmed. The answers and the template's DataItems go into a layer over the
        /// job's values that the document is made from and that is then dropped.
        /// </summary>
        async Task GenerateDocumentAsync(DocumentTemplate template, Func<string, byte[], Task> use)
        {
            var imdb = new Imdb(MessageProcessorViewModel, Imdb);
            async Task GenerateAsync()
            {
                try
                {
                    foreach (var dataItem in template.DataItems)
                        dataItem.SetIn(imdb, Prefix);
                    Manager.GenerateDocumentId();
                    await MessageProcessorViewModel.UpdateImageBuildersAsync();
                    var data = await Manager.GenerateDocumentAsync(MessageProcessorViewModel.CurrentLocalisation, Message, template.Template, Prefix, Message.ConfigurationPackage, imdb: imdb, documentFormat: template.DocumentFormat, documentContext: template.DocumentContext);
                    await use($"{template.Template.LastSubstringAfter("/", StringComparison.Ordinal).LastSubstringAfter(@"\", StringComparison.Ordinal)} {DateTime.Now:yyyy-MM-dd HH-mm-ss}.{template.DocumentFormat.ToString().ToLower()}", data);
                }
                catch (Exception ex)
                {
                    Manager.Log(ex, $"Failed to generate {template.Template} document");
                    await Manager.DisplayLocalisedAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToProcessCommand");
                }
            }

            if (template.ConfirmationTemplate == null)
            {
                await GenerateAsync();
                return;
            }
            var controls = await Control.LoadControlsAsync(
                await LoadMessageProcessorAsync(MessageProcessorViewModel, template.ConfirmationTemplate, Prefix, Message.ConfigurationPackage, Imdb),
                imdb, template.ConfirmationTemplate.Elements(), Prefix);
            await MessageProcessorViewModel.NavigateConfirmationAsync(template.Label, controls, GenerateAsync);
        }

        async Task AttachDocumentAsync(string name, byte[] data)
        {
            Manager.SaveMessageData(Message, FilesFolder + "\\" + name, data);
            await Manager.BeginInvokeOnMainThreadAsync(Refresh);
        }

        async Task OpenFileAsync(Layout layout)
        {
            try
            {
                if (!Manager.MessageFileExists(Message, layout.Id))
                    await Manager.DisplayLocalisedAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToLocateFile");
                else if (!await Manager.LaunchTempMessageDataDecryptedAsync(Message, layout.Id))
                    await Manager.DisplayLocalisedAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToOpenFile");
            }
            catch (Exception ex)
            {
                Manager.Log(ex);
                await Manager.DisplayLocalisedAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToOpenFile");
            }
        }

        async Task DeleteFileAsync(Layout layout)
        {
            try
            {
                if (!await Manager.DisplayLocalisedQueryAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.FilePickerRemove", "Messages.Yes", "Messages.No", layout.Id))
                    return;
                Manager.DeleteMessageFile(Message, layout.Id);
                Imdb.Remove(SentDataSource(layout.Id));
            }
            catch (Exception ex)
            {
                Manager.Log(ex);
                await Manager.DisplayLocalisedAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToDeleteItem");
            }
            await Manager.BeginInvokeOnMainThreadAsync(Refresh);
        }

        /// <summary>
        /// Sends the files of item.Iterations as a message of item.AttachmentMessage, after its
        /// ConfirmationMessage is accepted.
        /// </summary>
        async Task SendAsync(GroupedAttachmentMessageItem item)
        {
            var attachmentMessage = item.AttachmentMessage;
            var paths = item.Iterations.Where(p => p != null && Manager.MessageFileExists(Message, p)).ToArray();
            if (attachmentMessage == null || paths.Length == 0)
                return;
            if (attachmentMessage.ConfirmationMessage != null
                && !await Manager.DisplayLocalisedQueryAsync(MessageProcessorViewModel.CurrentLocalisation, Imdb.Merge(Prefix, attachmentMessage.ConfirmationMessage), "Messages.Yes", "Messages.No"))
                return;
            try
            {
                var message = Manager.CreateReply(Message, attachmentMessage.Form);
                foreach (var dataItem in attachmentMessage.DataItems)
                    if (!dataItem.OnlyIfEmpty || string.IsNullOrEmpty(message.Imdb[dataItem.DataSource]))
                        message.Imdb[dataItem.DataSource] = dataItem.Merge ? Imdb.Merge(Prefix, dataItem.Value) : dataItem.Value;
                foreach (var path in paths)
                    Manager.CopyFile($@"Message\{Message.Id}\{path}", $@"Message\{message.Id}\{path}");
                Manager.SendMessage(message);

                if (attachmentMessage.MarkAsSent)
                {
                    var sent = DateTime.Now.ToString("g");
                    foreach (var path in paths)
                        Imdb[SentDataSource(path)] = sent;
                    // The files are gone to the server whatever happens to the job now.
                    Manager.SaveMessage(Message);
                    await Manager.BeginInvokeOnMainThreadAsync(Refresh);
                }
            }
            catch (Exception ex)
            {
                Manager.Log(ex);
                await Manager.DisplayLocalisedAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToProcessCommand");
            }
        }
    }
}
