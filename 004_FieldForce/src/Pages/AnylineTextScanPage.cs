/*
 * Shows a text scanner set up with AnylineKey and sends the first string it reads to the caller's
 * callback. ScannedCommand runs OnScanAsync, which latches the Scanned flag, navigates back
 * through the view model under Manager.BeginBusy and then awaits Callback with the text. A page
 * disposed without a scan runs CancelledCallback instead.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.ViewModels;

namespace FieldForce.Pages
{
    public class AnylineTextScanPage : MessageProcessorPage
    {
        public AnylineTextScanPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, string label, bool hideChrome, string anylineKey, Func<string, Task> callback, Action cancelledCallback)
            : base(messageProcessorViewModel, manager)
        {
            Label = label;
            HideChrome = hideChrome;
            AnylineKey = anylineKey;
            Callback = callback;
            CancelledCallback = cancelledCallback;
            ScannedCommand = new AsyncRelayCommand<string>(OnScanAsync);
        }

        public string Label { get; }
        public bool HideChrome { get; }
        public Func<string, Task> Callback { get; }
        public Action CancelledCallback { get; }
        public ICommand ScannedCommand { get; }
        public string AnylineKey { get; }
        /// <summary>
        /// This latch turns repeated scanner results into a single report: the flag is set before
        /// navigation starts and is never reset for the life of the page.
        /// </summary>
        bool Scanned { get; set; }

        async Task OnScanAsync(string text)
        {
            if (Scanned)
            {
                return;
            }

            Scanned = true;

            using (Manager.BeginBusy(false))
            {
                // Navigation back happens before the callback runs, so any page the callback opens
                // is pushed after this scanner has left.
                await MessageProcessorViewModel.TryNavigateBackAsync();
                await Callback?.Invoke(text);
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

        public override bool HideTopChrome => HideChrome;
        public override bool HideBottomChrome => true;
    }
}
