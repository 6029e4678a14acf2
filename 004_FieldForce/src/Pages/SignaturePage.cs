/*
 * Lets the user draw strokes and store them in a Signature. Saving writes the strokes and
 * suppresses the leave prompt before navigating back. Leaving any other way asks whether to keep
 * the changes: Cancel stays on the page, Yes stores the strokes, and No leaves the existing
 * signature data as it was.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Model.Controls;
using FieldForce.ViewModels;

namespace FieldForce.Pages
{
    public class SignaturePage : MessageProcessorPage
    {
        /// <summary>
        /// Backs Strokes so that SetProperty can raise change notification when the list is
        /// replaced.
        /// </summary>
        private List<Stroke> _strokes;

        public SignaturePage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, Signature signature) : base(messageProcessorViewModel, manager)
        {
            // DebounceRelayCommand wraps Save, which is the only path that sets SuppressPrompt.
            SaveCommand = new DebounceRelayCommand(Save);
            Signature = signature;
            Strokes = new List<Stroke>();
        }

        public Signature Signature { get; }

        public List<Stroke> Strokes
        {
            get => _strokes;
            set => SetProperty(ref _strokes, value);
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
        }

        public override void OnNavigatedTo()
        {
        }

        public System.Windows.Input.ICommand SaveCommand { get; }

        private bool SuppressPrompt { get;  set; }

        private async Task Save()
        {
            // Copies the current strokes into a new ObservableCollection, so later changes to
            // Strokes do not alter the saved data.
            Signature.SignatureData = new SignatureData
            {
                DateTime = System.DateTime.Now,
                Strokes = new System.Collections.ObjectModel.ObservableCollection<Stroke>(Strokes)
            };                
            // Must come before navigating back so that TryNavigateBackAsync lets the page go
            // without prompting.
            SuppressPrompt = true;
            await MessageProcessorViewModel.TryNavigateBackAsync();
        }

        public override async Task<bool> TryNavigateBackAsync()
        {
            if (SuppressPrompt)
            {
                return true;
            }
            // The response is compared against the localisation keys passed in, not against
            // translated text.
            var response = await Manager.DisplayLocalisedActionSheetAsync(MessageProcessorViewModel.CurrentLocalisation, "Messages.KeepChanges", "Messages.Cancel", "Messages.Yes", "Messages.No");
            if (response == "Messages.Cancel")
            {
                return false;
            }
            else if (response == "Messages.Yes")
            {
                Signature.SignatureData = new SignatureData
                {
                    DateTime = System.DateTime.Now,
                    Strokes = new System.Collections.ObjectModel.ObservableCollection<Stroke>(Strokes)
                };
            }
            // Reached for both "Yes" and "No"; only "Yes" overwrites SignatureData.
            return true;
        }
    }
}
