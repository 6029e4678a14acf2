using System.Threading.Tasks;
using FieldForce.ControlBindings;
using FieldForce.Controls;
using FieldForce.ViewModels;

namespace FieldForce.MessageProcessors
{
    /// <summary>
    /// A form: its controls, shown as the rows of its ControlBindingHub, with the message of the
    /// last failed validation above them.
    /// </summary>
    public class FormMessageProcessor : MessageProcessor
    {
        string _validationMessage;

        public FormMessageProcessor(MessageProcessorViewModel messageProcessorViewModel)
            : base(messageProcessorViewModel)
        {
            ControlBindingHub = new ControlBindingHub(messageProcessorViewModel.Manager);
        }

        public ControlBindingHub ControlBindingHub { get; }

        public Control[] Controls { get; private set; }

        public string ValidationMessage
        {
            get => _validationMessage;
            set
            {
                if (SetProperty(ref _validationMessage, value))
                    RaisePropertyChanged(nameof(HasValidationMessage));
            }
        }

        public bool HasValidationMessage => !string.IsNullOrEmpty(ValidationMessage);

        protected override async Task InitialiseAsync(bool suppressSpacer)
        {
            Controls = await Control.LoadControlsAsync(this, Imdb, Definition.Elements(), Prefix);
            ControlBindingHub.Update(Controls, suppressSpacer);
        }

        public override void OnNavigatedTo()
        {
            foreach (var control in Controls)
                control.OnNavigatedTo();
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
            foreach (var control in Controls)
            {
                control.OnNavigatedAway(isDisposing);
                if (isDisposing)
                    control.Dispose();
            }
        }
    }
}
