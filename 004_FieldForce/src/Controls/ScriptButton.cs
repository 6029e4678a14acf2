using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Model.Header;
using Xamarin.Forms;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.Controls
{
    /// <summary>
    /// A button showing the header layout of its element (Header, Label, ...) that runs the script
    /// actions inside its element; the messages they return are shown, and with NavigateBack the
    /// page is left when there are none.
    /// </summary>
    [Expose(typeof(Control))]
    public class ScriptButton : Control
    {
        public ScriptButton(Manager manager) : base(manager)
        {
            ExecuteScriptCommand = new DebounceRelayCommand(ExecuteScriptAsync);
        }

        protected override void Initialise()
        {
            Layout = new Layout(Manager, m => ((Manager)m).CurrentLocalisation, Manager, MessageProcessor.MessageProcessorViewModel.Message, Imdb, Definition.AttributeValue("Id"), Prefix, new LayoutDefinition(Definition), MessageProcessor);
            Background = Definition.AttributeValue("Background", Color.Default);
            Foreground = Definition.AttributeValue("Foreground", Color.Default);
            HighlightBackground = Definition.AttributeValue("HighlightBackground", Color.Default);
            HighlightForeground = Definition.AttributeValue("HighlightForeground", Color.Default);
            NavigateBack = Definition.AttributeValue("NavigateBack", false);
        }

        public Layout Layout { get; private set; }

        public Color Background { get; private set; }

        public Color Foreground { get; private set; }

        public Color HighlightBackground { get; private set; }

        public Color HighlightForeground { get; private set; }

        bool NavigateBack { get; set; }

        public ICommand ExecuteScriptCommand { get; }

        async Task ExecuteScriptAsync()
        {
            var viewModel = MessageProcessor.MessageProcessorViewModel;
            try
            {
                string[] messages;
                using (Manager.BeginBusy())
                {
                    messages = await viewModel.ExecuteScriptAsync(Definition, Imdb, Prefix);
                }
                if (messages.Any())
                    await Manager.DisplayAlertAsync(viewModel.CurrentLocalisation, string.Join(Environment.NewLine, messages));
                else if (NavigateBack)
                    await viewModel.TryNavigateBackAsync();
            }
            catch (Exception ex)
            {
                Manager.Log(ex);
            }
        }

        public override void Dispose()
        {
            Layout?.Dispose();
            base.Dispose();
        }
    }
}
