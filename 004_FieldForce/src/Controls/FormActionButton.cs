using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Controls
{
    /// <summary>
    /// A button that executes its element as one of the form's actions (FormActions/FormAction:
    /// Title, Form, To, CompletionAction, Messages, ...), labelled with its Title.
    /// </summary>
    [Expose(typeof(Control))]
    public class FormActionButton : Control
    {
        FormAction _formAction;

        public FormActionButton(Manager manager) : base(manager)
        {
            ExecuteFormActionCommand = new DebounceRelayCommand(() => MessageProcessor.MessageProcessorViewModel.ExecuteFormActionAsync(_formAction));
        }

        protected override void Initialise()
        {
            _formAction = new FormAction(Definition);
            CreateLocalisationBinding(() => Label, _formAction.LocalisationId, _formAction.Title);
        }

        public ICommand ExecuteFormActionCommand { get; }
    }
}
