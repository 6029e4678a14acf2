using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.ViewModels;

namespace FieldForce.Pages
{
    /// <summary>
    /// Asks for the PIN a scanned code was made with, showing the code's message. The right PIN
    /// goes back and ends PinTask true; a wrong one is refused and cleared; leaving the page
    /// without the PIN ends PinTask false.
    /// </summary>
    public class PINEntryPage : MessageProcessorPage
    {
        string _enteredPIN;

        public PINEntryPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, string label, bool hideChrome, string pin, string message, TaskCompletionSource<bool> pinTask)
            : base(messageProcessorViewModel, manager)
        {
            Label = label;
            HideChrome = hideChrome;
            PIN = pin;
            Message = message;
            PinTask = pinTask;
            ConfirmCommand = new DebounceRelayCommand(ConfirmAsync);
        }

        public string Label { get; }
        public bool HideChrome { get; }
        public string Message { get; }
        public ICommand ConfirmCommand { get; }
        string PIN { get; }
        TaskCompletionSource<bool> PinTask { get; }

        /// <summary>
        /// The PIN typed.
        /// </summary>
        public string EnteredPIN
        {
            get => _enteredPIN;
            set => SetProperty(ref _enteredPIN, value);
        }

        async Task ConfirmAsync()
        {
            if (EnteredPIN != PIN)
            {
                EnteredPIN = null;
                await Manager.DisplayLocalisedAlertAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.IncorrectPIN");
                return;
            }

            // Set first, so leaving the page does not count as giving up.
            PinTask.TrySetResult(true);
            await MessageProcessorViewModel.TryNavigateBackAsync();
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
            if (isDisposing)
            {
                PinTask.TrySetResult(false);
            }
        }

        public override void OnNavigatedTo()
        {
        }

        public override Task<bool> TryNavigateBackAsync() => Task.FromResult(true);

        public override bool HideTopChrome => HideChrome;
    }
}
