using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.ImageBuilderActionRenderers;
using FieldForce.MessageProcessors;
using FieldForce.Model;
using FieldForce.Pages;
using FieldForce.Validation;
using SkiaSharp;

namespace FieldForce.ViewModels
{
    /// <summary>
    /// The open job: its message, the form of its configuration package and the pages shown for
    /// it, the job's main page first and the forms opened from it above. Leaving the job saves it.
    /// </summary>
    [Expose(IsSingleton = true)]
    public partial class MessageProcessorViewModel : ViewModelBase
    {
        readonly Stack<(MessageProcessorPage Page, bool UseIterationImdb)> _pages = new Stack<(MessageProcessorPage, bool)>();
        Message _message;
        MessageProcessorPage _rootPage;

        public MessageProcessorViewModel(Manager manager) : base(manager)
        {
            NavigateBackCommand = new DebounceRelayCommand(TryNavigateBackAsync);
            ProcessHelpUriCommand = new DebounceRelayCommand<string>(async uri => await Xamarin.Essentials.Launcher.OpenAsync(uri));
        }

        public Message Message
        {
            get => _message;
            private set => SetProperty(ref _message, value);
        }

        public Localisation CurrentLocalisation => Manager.CurrentLocalisation;

        public IEnumerable<Localisation> Localisations => Manager.Localisations;

        public ICommand SetSelectedCultureCommand => Manager.SetSelectedCultureCommand;

        /// <summary>
        /// The help links of MessageProcessor.HelpUris ("label=uri,label=uri").
        /// </summary>
        public Dictionary<string, string> HelpUris => Manager.FetchConfigurationValue("MessageProcessor.HelpUris").CsvSplit(StringSplitOptions.RemoveEmptyEntries)
            .ToDictionary(o => o.SubstringBefore("="), o => o.SubstringAfter("="));

        public ICommand ProcessHelpUriCommand { get; }

        public ICommand NavigateBackCommand { get; }

        /// <summary>
        /// The form of the open message, from its configuration package.
        /// </summary>
        public XElement Definition { get; private set; }

        /// <summary>
        /// The page on show (the page selector binds it both ways).
        /// </summary>
        public MessageProcessorPage RootPage
        {
            get => _rootPage;
            internal set => SetProperty(ref _rootPage, value);
        }

        /// <summary>
        /// Runs the actions of the script element; the messages they return, none when it passed.
        /// </summary>
        public Task<string[]> ExecuteScriptAsync(XElement script, Imdb imdb, string prefix)
        {
            return new Script(this, script).ValidateAsync(imdb, prefix);
        }

        /// <summary>
        /// Runs the definition's script element of that name, when it has one.
        /// </summary>
        public Task<string[]> ExecuteScriptAsync(XElement definition, string scriptElementName, Imdb imdb, string prefix)
        {
            var script = definition?.Element(scriptElementName);
            return script == null ? Task.FromResult(new string[0]) : ExecuteScriptAsync(script, imdb, prefix);
        }

        /// <summary>
        /// Runs the form's script of that name; nothing when it has none.
        /// </summary>
        public Task<string[]> ExecuteScriptAsync(string scriptName, Imdb imdb, string prefix)
        {
            return FetchScript(scriptName)?.ValidateAsync(imdb, prefix) ?? Task.FromResult(new string[0]);
        }

        /// <summary>
        /// The script of the open form with that Name, or null when it has none.
        /// </summary>
        public Script FetchScript(string name)
        {
            var script = Definition?.Descendants("Script").FirstOrDefault(s => s.AttributeValue("Name") == name);
            return script == null ? null : new Script(this, script);
        }

        /// <summary>
        /// The processor of the page on show.
        /// </summary>
        public MessageProcessor FetchCurrentMessageProcessor()
        {
            return (RootPage as MainPage)?.MessageProcessor ?? (RootPage as FormPage)?.MessageProcessor;
        }

        /// <summary>
        /// Shows the form over the page on show. With useIterationImdb the form works on a layer
        /// of the message's values, kept when the form is left.
        /// </summary>
        public Task NavigateFormAsync(MessageProcessor messageProcessor, bool useIterationImdb)
        {
            return PushAsync(new FormPage(this, Manager, messageProcessor), useIterationImdb);
        }

        /// <summary>
        /// Shows the controls for confirmation; confirming goes back and runs confirmAction.
        /// </summary>
        public Task NavigateConfirmationAsync(string title, Control[] controls, Func<Task> confirmAction)
        {
            return PushAsync(new ConfirmationPage(this, Manager, title, controls, confirmAction), false);
        }

        /// <summary>
        /// Shows the stock comments of the control; the one picked goes into it at its cursor.
        /// </summary>
        public Task NavigateCommentsAsync(Comments comments)
        {
            return PushAsync(new CommentsPage(this, Manager, comments), false);
        }

        /// <summary>
        /// Shows the wheel's tyre for editing with the choices of its VehicleTyres control.
        /// </summary>
        public Task NavigateWheelAsync(VehicleTyres vehicleTyres, Wheel wheel)
        {
            return PushAsync(new WheelPage(this, Manager, vehicleTyres, wheel), false);
        }

        /// <summary>
        /// Shows the edit page of the photo, on its picture as a bitmap the page then owns.
        /// </summary>
        public Task NavigatePhotoEditAsync(Photo photo, SKBitmap bitmap)
        {
            return PushAsync(new PhotoEditPage(this, Manager, photo, bitmap), false);
        }

        /// <summary>
        /// Shows the crop page of the bitmap; cropping goes back and hands cropped the part kept.
        /// </summary>
        public Task NavigatePhotoCropAsync(string title, SKBitmap bitmap, Action<SKBitmap> cropped)
        {
            return PushAsync(new PhotoCropPage(this, Manager, title, bitmap, cropped), false);
        }

        /// <summary>
        /// Shows the signature page, on which a new signature is drawn for the control.
        /// </summary>
        public Task NavigateSignatureAsync(Signature signature)
        {
            return PushAsync(new SignaturePage(this, Manager, signature), false);
        }

        Task PushAsync(MessageProcessorPage page, bool useIterationImdb)
        {
            return Manager.BeginInvokeOnMainThreadAsync(() =>
            {
                RootPage?.OnNavigatedAway(false);
                _pages.Push((page, useIterationImdb));
                RootPage = page;
                page.OnNavigatedTo();
            });
        }

        /// <summary>
        /// Leaves the page on show unless it keeps the user: a form goes back to the page under
        /// it, the job's main page saves the job and goes back to the messages.
        /// </summary>
        public async Task TryNavigateBackAsync()
        {
            if (RootPage == null || !await RootPage.TryNavigateBackAsync())
                return;
            if (_pages.Count < 2)
            {
                await Manager.NavigateBackAsync();
                return;
            }
            await Manager.BeginInvokeOnMainThreadAsync(() =>
            {
                var (page, useIterationImdb) = _pages.Pop();
                page.OnNavigatedAway(true);
                if (useIterationImdb && (page as FormPage)?.MessageProcessor.Imdb is Imdb imdb)
                    imdb.SaveChanges();
                RootPage = _pages.Peek().Page;
                RootPage.OnNavigatedTo();
            });
        }

        /// <summary>
        /// Opens the message named by the "Id" parameter, or a new one on the "Form" of the
        /// "ConfigurationPackage" parameters, and shows its form.
        /// </summary>
        public override async Task OnNavigatedToAsync(Dictionary<string, string> parameters)
        {
            if (parameters.TryGetValue("Id", out var id) && Guid.TryParse(id, out var messageId))
            {
                Message = Manager.LoadMessage(messageId);
            }
            else
            {
                var newId = Guid.NewGuid();
                Message = new Message
                {
                    Id = newId,
                    ThreadId = newId,
                    Form = parameters.TryGetValue("Form"),
                    ConfigurationPackage = parameters.TryGetValue("ConfigurationPackage"),
                    Owner = Manager.User?.Username,
                    Sender = Manager.User?.Username,
                    MessageSource = MessageSource.Local
                };
                Message.SetProperties();
            }
            Definition = Manager.LoadForm(Message.ConfigurationPackage, Message.Form, Message.Imdb[Manager.FetchConfigurationValue("ClientTemplateField") ?? string.Empty]);
            LoadImageBuilders();
            _pages.Clear();
            RootPage = null;
            var processor = await MessageProcessor.LoadMessageProcessorAsync(this, Definition, string.Empty, Message.ConfigurationPackage, Message.Imdb);
            await PushAsync(new MainPage(this, Manager, processor), false);
            await UpdateFormActionsAsync();
        }

        /// <summary>
        /// Leaving the job for good saves it and closes its menu.
        /// </summary>
        public override void OnNavigatedAway(bool isDisposing)
        {
            if (!isDisposing || Message == null)
                return;
            foreach (var (page, _) in _pages)
                page.OnNavigatedAway(true);
            _pages.Clear();
            Manager.IsMenuShown = false;
            Manager.SaveMessage(Message);
        }

        #region Templates

        /// <summary>
        /// Whether the job's page offers to keep the job as a template (MessageProcessor.ShowExportAsTemplate).
        /// </summary>
        public bool ShowExportAsTemplate => Manager.FetchConfigurationValue("MessageProcessor.ShowExportAsTemplate", false);

        public ICommand ExportTemplateCommand => _exportTemplateCommand ?? (_exportTemplateCommand = new DebounceRelayCommand(ExportTemplateAsync));
        ICommand _exportTemplateCommand;

        /// <summary>
        /// Keeps the job's form and values as the template of its form, from which new jobs are
        /// generated (Manager.GenerateFromTemplate).
        /// </summary>
        async Task ExportTemplateAsync()
        {
            Manager.SaveTemplate(Message);
            await Manager.DisplayLocalisedAlertAsync(CurrentLocalisation, "Messages.TemplateExported", Message.Form);
        }

        #endregion

        #region Form actions

        ObservableCollection<FormAction> _visibleFormActions = new ObservableCollection<FormAction>();

        /// <summary>
        /// The form's actions (FormActions/FormAction) that are shown: ShowFormAction, and the
        /// ShowFormActionScript passes when there is one.
        /// </summary>
        public ObservableCollection<FormAction> VisibleFormActions
        {
            get => _visibleFormActions;
            private set => SetProperty(ref _visibleFormActions, value);
        }

        public ICommand ExecuteFormActionCommand => _executeFormActionCommand ?? (_executeFormActionCommand = new DebounceRelayCommand<FormAction>(ExecuteFormActionAsync));
        ICommand _executeFormActionCommand;

        async Task UpdateFormActionsAsync()
        {
            var actions = new List<FormAction>();
            foreach (var action in Definition?.Element("FormActions")?.Elements("FormAction").Select(d => new FormAction(d)) ?? Enumerable.Empty<FormAction>())
            {
                action.Label = Message.Imdb.Merge(string.Empty, CurrentLocalisation?.FetchValue(action.LocalisationId, action.Title) ?? action.Title);
                if (action.ShowFormAction && (action.ShowFormActionScript == null || (await ExecuteScriptAsync(action.ShowFormActionScript, Message.Imdb, string.Empty)).Length == 0))
                    actions.Add(action);
            }
            VisibleFormActions = new ObservableCollection<FormAction>(actions);
        }

        /// <summary>
        /// Completes the job with the action: after its warning is accepted and its confirmation
        /// form (ConfirmationTemplate, unless ShowConfirmationTemplateScript fails) confirmed,
        /// sets its data items, sends its messages (with the job's values when SendAll, and the
        /// files its attachments name), changes or creates forms, then closes or saves the job.
        /// </summary>
        public async Task ExecuteFormActionAsync(FormAction action)
        {
            var imdb = Message.Imdb;
            var warning = action.WarningMessage ?? CurrentLocalisation?.FetchValue(action.WarningLocalisationId, null);
            if (warning != null && (action.WarningScript == null || (await ExecuteScriptAsync(action.WarningScript, imdb, string.Empty)).Length > 0)
                && !await Manager.DisplayLocalisedQueryAsync(CurrentLocalisation, imdb.Merge(string.Empty, warning), "Messages.Yes", "Messages.No"))
                return;

            if (action.ConfirmationTemplate != null && (action.ShowConfirmationTemplateScript == null || (await ExecuteScriptAsync(action.ShowConfirmationTemplateScript, imdb, string.Empty)).Length == 0))
            {
                var controls = await Control.LoadControlsAsync(FetchCurrentMessageProcessor(), imdb, action.ConfirmationTemplate.Elements(), string.Empty);
                await NavigateConfirmationAsync(action.Label, controls, () => CompleteAsync(action));
                return;
            }
            await CompleteAsync(action);
        }

        async Task CompleteAsync(FormAction action)
        {
            var imdb = Message.Imdb;
            SetDataItems(imdb, action.DataItems);
            foreach (var formActionMessage in action.Messages)
            {
                var message = Manager.CreateReply(Message, formActionMessage.Form, imdb.Merge(string.Empty, formActionMessage.To ?? action.To));
                message.Imdb = new Imdb(formActionMessage.SendAll ? imdb : new Dictionary<string, string>());
                SetDataItems(message.Imdb, formActionMessage.DataItems);
                foreach (var attachment in formActionMessage.Attachments)
                    CopyAttachment(imdb.Merge(string.Empty, attachment.Location), attachment.AttachmentType, message);
                Manager.SendMessage(message);
            }

            if (action.ChangeForm != null)
            {
                Message.Form = action.ChangeForm;
                Message.ConfigurationPackage = action.ChangeFormConfigurationPackage ?? Message.ConfigurationPackage;
            }
            if (action.CreateForm != null)
                Manager.GenerateFromTemplate(action.CreateForm, action.CreateFormConfigurationPackage ?? Message.ConfigurationPackage, false);

            var job = Message;
            await SaveAsync(true);
            await CloseAsync();
            if (action.CompletionAction == CompletionAction.CloseJob)
                Manager.CloseMessage(job);
        }

        static void SetDataItems(Imdb imdb, FormActionDataItem[] dataItems)
        {
            foreach (var item in dataItems)
                if (!item.OnlyIfEmpty || string.IsNullOrEmpty(imdb[item.DataSource]))
                    imdb[item.DataSource] = item.Merge ? imdb.Merge(string.Empty, item.Value) : item.Value;
        }

        /// <summary>
        /// Copies the job's file, or each file of its folder, into the same place of message.
        /// </summary>
        void CopyAttachment(string location, AttachmentType attachmentType, Message message)
        {
            var files = attachmentType == AttachmentType.Folder
                ? Manager.ListMessageFiles(Message, location).Select(f => location.TrimEnd('\\') + "\\" + f)
                : new[] { location };
            foreach (var file in files.Where(f => Manager.MessageFileExists(Message, f)))
                Manager.CopyFile($@"Message\{Message.Id}\{file}", $@"Message\{message.Id}\{file}");
        }

        #endregion

        #region Image builders

        /// <summary>
        /// The form's image builders (its ImageBuilder elements), made when the job opens.
        /// </summary>
        public Model.Builder.ImageBuilder[] ImageBuilders { get; private set; } = new Model.Builder.ImageBuilder[0];

        void LoadImageBuilders()
        {
            ImageBuilders = Definition?.Descendants("ImageBuilder").Select(d => new Model.Builder.ImageBuilder(this, d)).ToArray() ?? new Model.Builder.ImageBuilder[0];
        }

        /// <summary>
        /// Draws the builder's picture from the values under prefix: its Background, then each
        /// action by the renderer of its type, in order. The picture is stored with the message
        /// as Location\{key}.png (or .jpg), where key is the builder's DataSource under prefix,
        /// and that key is set to the stored path; with GenerateBase64, "{key}.Base64" is set to
        /// the picture's base64 text. Gives the encoded picture.
        /// </summary>
        public async Task<byte[]> UpdateImageBuilderAsync(Model.Builder.ImageBuilder imageBuilder, Imdb imdb, string prefix)
        {
            var isJpeg = imageBuilder.Format == ImageFormat.Jpeg;
            byte[] data;
            using (var surface = SKSurface.Create(new SKImageInfo(imageBuilder.Width, imageBuilder.Height)))
            {
                var canvas = surface.Canvas;
                canvas.Clear(ColorParser.ParseSkColor(imageBuilder.Background));
                foreach (var action in imageBuilder.Actions.Where(a => a != null))
                {
                    await Container.Resolve<ImageBuilderActionRenderer>(action.GetType().Name).RenderAsync(this, imdb, prefix, canvas, action);
                }
                canvas.Flush();
                using (var image = surface.Snapshot())
                using (var encoded = image.Encode(isJpeg ? SKEncodedImageFormat.Jpeg : SKEncodedImageFormat.Png, 100))
                {
                    data = encoded.ToArray();
                }
            }
            var key = Binding.BindableBase.PrefixDataSource(prefix, imageBuilder.DataSource);
            var path = $@"{imageBuilder.Location}\{key}.{(isJpeg ? "jpg" : "png")}";
            Manager.SaveMessageData(Message, path, data);
            imdb[key] = path;
            if (imageBuilder.GenerateBase64)
            {
                imdb[key + ".Base64"] = Convert.ToBase64String(data);
            }
            return data;
        }

        /// <summary>
        /// Draws every image builder of the form from the message's values.
        /// </summary>
        public async Task UpdateImageBuildersAsync()
        {
            foreach (var imageBuilder in ImageBuilders)
            {
                await UpdateImageBuilderAsync(imageBuilder, Message.Imdb, string.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Stores the open message.
        /// </summary>
        public Task SaveAsync(bool isComplete)
        {
            Manager.SaveMessage(Message);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Leaves the message for the list of messages.
        /// </summary>
        public Task CloseAsync()
        {
            return Manager.LoadMessageManagerAsync(false);
        }
    }
}
