/*
 * A header button that runs the configuration element as a script through the MessageProcessor's
 * view model. It can show an optional confirmation screen first. The constructor combines the
 * prefix once, builds the command and, if an IsHighlighted expression exists, keeps IsHighlighted
 * updated through AttachDelay. It also builds a nested Layout from the definition's HeaderLayout,
 * which Dispose releases before the base cleanup. Pressing the button runs ExecuteScriptAsync.
 * That method decides whether to show the confirmation template and then calls
 * ExecuteScriptInternalAsync, directly or from the confirmation callback.
 */
using FieldForce.Binding;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.MessageProcessors;
using FieldForce.Model;
using FieldForce.Validation;
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using Xamarin.Forms;

namespace FieldForce.Model.Header
{
    public class HeaderScriptButton : Header<HeaderScriptButtonDefinition>
    {
        /// <summary>
        /// The base receives PrefixDataSource(prefix, definition.Prefix), so Prefix already
        /// includes the definition prefix. That combined Prefix is what the highlight test, both
        /// scripts and the nested Layout use, instead of a merge at each update.
        /// </summary>
        public HeaderScriptButton(INotifyPropertyChanged localisationContainer, Expression<Func<INotifyPropertyChanged, Localisation>> localisationProperty, Manager manager, Message message, MessageProcessor messageProcessor, Imdb imdb, string prefix, HeaderScriptButtonDefinition definition)
            : base(localisationContainer, localisationProperty, imdb, PrefixDataSource(prefix, definition.Prefix), definition)
        {
            ExecuteScriptCommand = new DebounceRelayCommand(ExecuteScriptAsync);

            Manager = manager;
            Message = message;
            MessageProcessor = messageProcessor;

            // Without an IsHighlighted expression, nothing is attached and IsHighlighted stays
            // false.
            if (Definition.IsHighlighted.HasContent())
            {
                AttachDelay(UpdateIsHighlighted);
                UpdateIsHighlighted();
            }

            // The nested Layout shares this button's localisation source, manager, message, Imdb,
            // combined Prefix and message processor.
            Layout = new Layout(localisationContainer, localisationProperty, manager, message, imdb, null, Prefix, definition.HeaderLayout, messageProcessor);
        }

        private void UpdateIsHighlighted()
        {
            // Re-evaluates the expression with the combined Prefix whenever the AttachDelay
            // callback fires.
            IsHighlighted = ScriptAction.ExpressionSimpleTest(Imdb, Prefix, Definition.IsHighlighted);
        }

        #region Properties

        public Manager Manager { get; }

        public Message Message { get; }

        public MessageProcessor MessageProcessor { get; }

        private bool _isHighlighted;
        public bool IsHighlighted
        {
            get => _isHighlighted;
            set => SetProperty(ref _isHighlighted, value);
        }

        public Layout Layout { get; }

        public override void Dispose()
        {
            // The nested Layout is disposed before the base releases the localisation hubs and
            // detaches from Imdb.
            Layout.Dispose();
            base.Dispose();
        }

        #endregion

        #region ExecuteScriptCommand Methods

        public ICommand ExecuteScriptCommand { get; }

        /// <summary>
        /// With no confirmation template the main script runs at once. With a template but no gate
        /// script, the template is always shown.
        /// </summary>
        private async Task ExecuteScriptAsync()
        {
            bool showTemplate = false;
            if (Definition.ConfirmationTemplate != null)
            {
                if (Definition.ShowConfirmationTemplateScript.HasContent())
                {
                    using (Manager.BeginBusy(false))
                    {
                        // The gate script runs inside a busy scope that ends when the using block
                        // exits, including on the early return.
                        string[] messages = await MessageProcessor.MessageProcessorViewModel.ExecuteScriptAsync(Definition.ShowConfirmationTemplateScript, Imdb, Prefix);
                        // An empty result or a first message of "True" shows the template. A first
                        // message of "False" skips the template and runs the main script directly.
                        // Any other result, for example ["Missing date"], is shown as an alert,
                        // with messages joined by newlines, and nothing runs.
                        if (!messages.Any() || messages[0] == "True")
                            showTemplate = true;
                        else if (messages[0] != "False")
                        {
                            await Manager.DisplayAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, string.Join(Environment.NewLine, messages));
                            return;
                        }
                    }
                }
                else
                    showTemplate = true;
            }

            if (showTemplate)
            {
                // Template child elements are loaded as controls under the button's Prefix. The
                // main script runs only through the confirmation callback.
                Control[] controls = await Control.LoadControlsAsync(MessageProcessor, Imdb, Definition.ConfirmationTemplate.Elements(), Prefix);
                await MessageProcessor.MessageProcessorViewModel.NavigateConfirmationAsync(Definition.Label, controls, async () => { await ExecuteScriptInternalAsync(); });
            }
            else
                await ExecuteScriptInternalAsync();
        }

        private async Task ExecuteScriptInternalAsync()
        {
            try
            {
                using (Manager.BeginBusy(false))
                {
                    // The whole configuration element is passed as the script definition. Any
                    // returned message is treated as a failure: it is shown as an alert and stops
                    // the method before navigation.
                    string[] messages = await MessageProcessor.MessageProcessorViewModel.ExecuteScriptAsync(Definition.Definition, Imdb, Prefix);
                    if (messages.Any())
                    {
                        await Manager.DisplayAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, string.Join(Environment.NewLine, messages));
                        return;
                    }

                    // NavigateBack takes effect only after a run that returned no messages.
                    if (Definition.NavigateBack)
                        await MessageProcessor.MessageProcessorViewModel.TryNavigateBackAsync();
                }
            }
            catch (Exception e)
            {
                // Exceptions from the run, the alert or the navigation are logged and not
                // rethrown.
                Manager.Log(e);
            }
        }

        #endregion
    }

    public class HeaderScriptButtonDefinition : HeaderDefinition
    {
        public HeaderScriptButtonDefinition(XElement configuration, float fontSize)
            : base(configuration)
        {
            Width = configuration.AttributeValue("Width", 0);
            Height = configuration.AttributeValue("Height", 0);
            NavigateBack = configuration.AttributeValue("NavigateBack", false);
            // A ConfirmationTemplate child element takes precedence, and ControlTemplate is used
            // only when it is absent.
            ConfirmationTemplate = configuration.Element("ConfirmationTemplate") ?? configuration.Element("ControlTemplate");
            ShowConfirmationTemplateScript = configuration.AttributeValue("ShowConfirmationTemplateScript");
            IsHighlighted = configuration.AttributeValue("IsHighlighted");
            // InvertColor defaults to true, unlike the other flags.
            InvertColor = configuration.AttributeValue("InvertColor", true);
            // The four colours go through TryParseBrush and are nullable, since an attribute may
            // be missing or unparsable.
            Background = configuration.AttributeValue("Background").TryParseBrush();
            Foreground = configuration.AttributeValue("Foreground").TryParseBrush();
            HighlightBackground = configuration.AttributeValue("HighlightBackground").TryParseBrush();
            HighlightForeground = configuration.AttributeValue("HighlightForeground").TryParseBrush();

            // A Headers child element defines the button's content layout. Otherwise
            // LayoutDefinition.CreateButton derives one from the button element itself.
            XElement headers = configuration.Element("Headers");
            if (headers != null)
                HeaderLayout = new LayoutDefinition(headers, false, fontSize);

            else
                HeaderLayout = LayoutDefinition.CreateButton(configuration);

            // Stored so ExecuteScriptInternalAsync can pass the whole element as the script to
            // run.
            Definition = configuration;
        }

        public LayoutDefinition HeaderLayout { get; set; }

        public string Label { get; set; }

        public string LocalisationId { get; set; }

        public XElement Definition { get; set; }

        public string Script { get; set; }

        public bool NavigateBack { get; set; }

        public bool InvertColor { get; set; }

        public XElement ConfirmationTemplate { get; set; }

        public string ShowConfirmationTemplateScript { get; set; }

        public string IsHighlighted { get; set; }

        public Color? Background { get; }
        public Color? Foreground { get; }
        public Color? HighlightBackground { get; }
        public Color? HighlightForeground { get; }

        public int Width { get; set; }

        public int Height { get; set; }
    }
}
