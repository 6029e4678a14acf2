/*
 * Shows a list of controls under a title, with a confirm command that leaves the page and then
 * runs the caller's action. Whether the confirm button sits inline is read from configuration when
 * the page is built. Navigation-away events are passed on to every hosted control.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.ViewModels;

namespace FieldForce.Pages
{
    public class ConfirmationPage : MessageProcessorPage
    {
        public ConfirmationPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, string title, Control[] controls, Func<Task> confirmAction)
            : base(messageProcessorViewModel, manager)
        {
            ConfirmCommand = new DebounceRelayCommand(ConfirmAsync);
            Title = title;
            Controls = controls;
            ConfirmAction = confirmAction;
            // The value is read once, in the constructor, with false as the default when the key
            // is absent, so a configuration change only affects pages built after it.
            ShowConfirmInline = manager.FetchConfigurationValue("ShowConfirmInline", false);
        }

        public string Title { get; }
        public bool ShowConfirmInline { get; }
        public Control[] Controls { get; }
        public Func<Task> ConfirmAction { get; }
        public ICommand ConfirmCommand { get; }

        /// <summary>
        /// The page navigates back before the action runs, so anything the action shows appears
        /// after the confirmation page has gone. A null action just closes the page.
        /// </summary>
        async Task ConfirmAsync()
        {
            await MessageProcessorViewModel.TryNavigateBackAsync();
            if (ConfirmAction != null)
                await ConfirmAction();
        }

        public override Task<bool> TryNavigateBackAsync()
        {
            return Task.FromResult(true);
        }

        public override void OnNavigatedTo() { }

        /// <summary>
        /// Each hosted control gets the same isDisposing flag, so it can tidy up its own state. A
        /// null Controls array is skipped.
        /// </summary>
        public override void OnNavigatedAway(bool isDisposing)
        {
            if (Controls != null)
            {
                foreach (var control in Controls)
                {
                    control.OnNavigatedAway(isDisposing);
                }
            }
        }
    }
}
