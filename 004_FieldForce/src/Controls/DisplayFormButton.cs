using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.Model.Header;
using FieldForce.Validation;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.Controls
{
    /// <summary>
    /// A button showing the header layout of its element that opens a form as the OpenForm action
    /// does, with the same attributes (FormId, ConfigurationPackage, Prefix, UseIterationImdb) or
    /// an ItemTemplate inside it.
    /// </summary>
    [Expose(typeof(Control))]
    public class DisplayFormButton : Control
    {
        ScriptAction _openForm;

        public DisplayFormButton(Manager manager) : base(manager)
        {
            DisplayFormCommand = new DebounceRelayCommand(DisplayFormAsync);
        }

        protected override void Initialise()
        {
            Layout = new Layout(Manager, m => ((Manager)m).CurrentLocalisation, Manager, MessageProcessor.MessageProcessorViewModel.Message, Imdb, Definition.AttributeValue("Id"), Prefix, new LayoutDefinition(Definition), MessageProcessor);
            _openForm = ScriptAction.LoadScriptAction(MessageProcessor.MessageProcessorViewModel, new XElement("OpenForm", Definition.Attributes(), Definition.Element("ItemTemplate")));
        }

        public Layout Layout { get; private set; }

        public ICommand DisplayFormCommand { get; }

        async Task DisplayFormAsync()
        {
            var messages = await _openForm.ExecuteAsync(Imdb, Prefix);
            if (messages.Any())
                await Manager.DisplayAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, string.Join("\n", messages));
        }

        public override void Dispose()
        {
            Layout?.Dispose();
            base.Dispose();
        }
    }
}
