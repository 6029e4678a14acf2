/*
 * Shows a ZXing barcode scanner and forwards the text of the first barcode it decodes to the
 * caller. BarcodeScannedCommand receives each ZXing Result and runs OnBarcodeScannedAsync. That
 * method sets BarcodeScanned, navigates back through the view model inside a busy scope and then
 * awaits Callback. Options makes the scanner analyse frames quickly. Disposal before any decode
 * calls CancelledCallback.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.ViewModels;
using ZXing;
using ZXing.Mobile;

namespace FieldForce.Pages
{
    public class BarcodeScanPage : MessageProcessorPage
    {
        public BarcodeScanPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, string label, bool hideChrome, Func<string, Task> callback, Action cancelledCallback)
            : base(messageProcessorViewModel, manager)
        {
            Label = label;
            HideChrome = hideChrome;
            Callback = callback;
            CancelledCallback = cancelledCallback;
            BarcodeScannedCommand = new AsyncRelayCommand<Result>(OnBarcodeScannedAsync);
            // ZXing.Mobile reads both delays in milliseconds, so the scanner waits only 20 ms
            // between analysed frames and between continuous results. Many results can therefore
            // arrive in quick succession, and the BarcodeScanned latch collapses them to one.
            Options = new MobileBarcodeScanningOptions()
            {
                DelayBetweenAnalyzingFrames = 20,
                DelayBetweenContinuousScans = 20
            };
        }

        public string Label { get; }
        public bool HideChrome { get; }
        public Func<string, Task> Callback { get; }
        public Action CancelledCallback { get; }
        public MobileBarcodeScanningOptions Options { get; }
        public ICommand BarcodeScannedCommand { get; }
        /// <summary>
        /// Set before the first await and never reset, so only the first decoded Result reaches
        /// Callback, and later results that arrive during navigation return at once.
        /// </summary>
        bool BarcodeScanned { get; set; }

        async Task OnBarcodeScannedAsync(Result result)
        {
            if (BarcodeScanned)
            {
                return;
            }

            BarcodeScanned = true;

            using (Manager.BeginBusy(false))
            {
                await MessageProcessorViewModel.TryNavigateBackAsync();
                // Only the decoded text is passed on. The format and raw bytes of the Result are
                // dropped here.
                await Callback?.Invoke(result.Text);
            }
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
            // If navigating away from this page, but not scanned a barcode, then call the cancelled
            // callback.
            if (isDisposing && !BarcodeScanned)
            {
                // Because BarcodeScanned is set before navigating back, a disposal that follows a
                // decode does not also report cancellation.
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
