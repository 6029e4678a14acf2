using System;
using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.ViewModels;
using Xamarin.Forms;

namespace FieldForce.Pages
{
    /// <summary>
    /// Base of the pages the message processor shows; MessageProcessorPageSelector builds View from
    /// the template named after the page's type and keeps it here.
    /// </summary>
    public abstract class MessageProcessorPage : NotifyBase
    {
        protected MessageProcessorPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager)
        {
            MessageProcessorViewModel = messageProcessorViewModel;
            Manager = manager;
        }

        public MessageProcessorViewModel MessageProcessorViewModel { get; }

        public Manager Manager { get; }

        public View View { get; set; }

        public virtual bool HideTopChrome => false;

        public virtual bool HideBottomChrome => false;

        /// <summary>
        /// False when the page keeps the user on it.
        /// </summary>
        public abstract Task<bool> TryNavigateBackAsync();

        public abstract void OnNavigatedTo();

        public abstract void OnNavigatedAway(bool isDisposing);

        /// <summary>
        /// Asks whether to keep the page's unsaved changes: Cancel keeps the user on the page
        /// (false); Yes runs keep, No leaves the changes, and both let the page go (true).
        /// </summary>
        protected async Task<bool> AskToKeepChangesAsync(Action keep)
        {
            var response = await Manager.DisplayLocalisedActionSheetAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.KeepChanges", "Messages.Cancel", "Messages.Yes", "Messages.No");
            if (response == "Messages.Cancel")
                return false;
            if (response == "Messages.Yes")
                keep();
            return true;
        }
    }
}
