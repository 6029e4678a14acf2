using System;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// Checks the form's values as they change and shows the messages of the failed checks. The
    /// check is the form's script named by the Script attribute, or else the script actions
    /// inside the Validator element (with its StopAfterFailure); each message an action returns
    /// is a failure.
    /// </summary>
    [Expose(typeof(Control))]
    public class Validator : Control
    {
        string[] _validationMessages = new string[0];
        bool _hasValidationError;
        int _run;

        public Validator(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            Script = Definition.AttributeValue("Script");
            AttachDelay(() => _ = ValidateAsync());
            _ = ValidateAsync();
        }

        /// <summary>
        /// The name of the form's script that checks; none runs the Validator's own actions.
        /// </summary>
        public string Script { get; private set; }

        /// <summary>
        /// The messages of the last check; empty when it passed.
        /// </summary>
        public string[] ValidationMessages
        {
            get => _validationMessages;
            private set => SetProperty(ref _validationMessages, value);
        }

        public bool HasValidationError
        {
            get => _hasValidationError;
            private set => SetProperty(ref _hasValidationError, value);
        }

        /// <summary>
        /// Runs the check; only the latest run's messages are kept when runs overlap.
        /// </summary>
        async Task ValidateAsync()
        {
            var run = ++_run;
            try
            {
                var viewModel = MessageProcessor.MessageProcessorViewModel;
                var messages = Script == null
                    ? await viewModel.ExecuteScriptAsync(Definition, Imdb, Prefix)
                    : await viewModel.ExecuteScriptAsync(Script, Imdb, Prefix);
                if (run != _run)
                    return;
                if (!ArraysEqual(messages, ValidationMessages))
                    ValidationMessages = messages;
                HasValidationError = messages.Length > 0;
            }
            catch (Exception ex)
            {
                Manager.Log(ex, $"Failed to validate {Script}");
            }
        }
    }
}
