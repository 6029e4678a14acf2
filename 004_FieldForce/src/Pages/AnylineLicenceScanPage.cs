/*
 * Shows a licence scanner and passes the first LicenceModel it reports to the caller's callback.
 * ScannedCommand runs OnScanAsync, which sets the Scanned flag, navigates back through the view
 * model inside a busy scope and then awaits Callback. If the page is disposed before any scan,
 * OnNavigatedAway calls CancelledCallback instead.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.ViewModels;

namespace FieldForce.Pages
{
    public class AnylineLicenceScanPage : MessageProcessorPage
    {
        public AnylineLicenceScanPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, string label, bool hideChrome, Func<LicenceModel, Task> callback, Action cancelledCallback)
            : base(messageProcessorViewModel, manager)
        {
            Label = label;
            HideChrome = hideChrome;
            Callback = callback;
            CancelledCallback = cancelledCallback;
            ScannedCommand = new AsyncRelayCommand<LicenceModel>(OnScanAsync);
        }

        public string Label { get; }
        public bool HideChrome { get; }
        public Func<LicenceModel, Task> Callback { get; }
        public Action CancelledCallback { get; }
        public ICommand ScannedCommand { get; }
        /// <summary>
        /// Set before the first await and never cleared, so a second scan result that arrives while
        /// navigation or the callback is still running returns at once, and only one licence is
        /// reported.
        /// </summary>
        bool Scanned { get; set; }

        async Task OnScanAsync(LicenceModel licence)
        {
            if (Scanned)
            {
                return;
            }
            
            Scanned = true;

            // The busy scope stays open across both awaits, so the view model's back navigation
            // and the caller's callback both run while the manager is busy.
            using (Manager.BeginBusy(false))
            {
                await MessageProcessorViewModel.TryNavigateBackAsync();
                await Callback?.Invoke(licence);
            }
        }
        
        public override void OnNavigatedAway(bool isDisposing)
        {
            // If navigating away from this page, but not scanned a barcode, then call the cancelled
            // callback.
            if (isDisposing && !Scanned)
            {
                CancelledCallback?.Invoke();
            }
        }
        
        public override void OnNavigatedTo()
        {
        }

        public override Task<bool> TryNavigateBackAsync()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// The top chrome follows the constructor flag, but the bottom chrome is always hidden on
        /// this page.
        /// </summary>
        public override bool HideTopChrome => HideChrome;
        public override bool HideBottomChrome => true;
    }
}
