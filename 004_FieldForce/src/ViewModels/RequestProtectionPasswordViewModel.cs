/*
 * Asks for a protection password on behalf of a caller that awaits the given TaskCompletionSource.
 * Confirming sets the result to the entered password, and leaving without confirming sets it to
 * null.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using FieldForce.Core;
using SkiaSharp;

namespace FieldForce.ViewModels
{
    public class RequestProtectionPasswordViewModel : ViewModelBase
    {
        private string _password;

        public RequestProtectionPasswordViewModel(Manager manager, TaskCompletionSource<string> taskCompletionSource) : base(manager)
        {
            TaskCompletionSource = taskCompletionSource;
            ConfirmCommand = new AsyncRelayCommand(ConfirmAsync);
            BackCommand = new AsyncRelayCommand(BackAsync);
        }

        private TaskCompletionSource<string> TaskCompletionSource { get; }

        public ICommand ConfirmCommand { get; }

        async Task ConfirmAsync()
        {
            // Set before navigating back so that, if navigation away runs OnNavigatedAway, it does
            // not complete the task with null ahead of the password.
            Confirmed = true;
            await Manager.NavigateBackAsync();
            // TrySetResult ignores a second completion, so whichever result is set first is the
            // one the caller sees.
            TaskCompletionSource.TrySetResult(Password);
        }

        public ICommand BackCommand { get; }

        async Task BackAsync()
        {
            await Manager.NavigateBackAsync();
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
            if(!Confirmed)
            {
                // Back, or any other exit without confirmation, yields null so the awaiting caller
                // is not left waiting forever.
                TaskCompletionSource.TrySetResult(null);
            }
        }

        bool Confirmed { get; set; }

        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }
    }
}
