/*
 * Presents a text-scanning page whose view supplies the licence key, label and chrome settings,
 * and sends scanned strings through ScannedCommand. The first scan navigates back and passes the
 * string to Callback. If the page is disposed before a scan, CancelledCallback fires instead. The
 * Scanned flag shared by both paths keeps them exclusive.
 */
using System;
using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.ViewModels;
using Scandit.DataCapture.Barcode.Capture.Unified;
using Scandit.DataCapture.Core.Capture.Unified;
using Scandit.DataCapture.Core.Source.Unified;
using Scandit.DataCapture.Core.UI.Viewfinder.Unified;

namespace FieldForce.Pages
{
    public class ScanditTextScanPage : MessageProcessorPage
    {
        public ScanditTextScanPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, string label, bool hideChrome, string scanditKey, Func<string, Task> callback, Action cancelledCallback) : base(messageProcessorViewModel, manager)
        {
            Label = label;
            HideChrome = hideChrome;
            ScanditKey = scanditKey;
            Callback = callback;
            CancelledCallback = cancelledCallback;
            
            // AsyncRelayCommand wraps OnScanAsync so that the view can pass the scanned string as
            // the command parameter.
            ScannedCommand = new AsyncRelayCommand<string>(OnScanAsync);
        }

        public string Label { get; }
        public bool HideChrome { get; }
        public Func<string, Task> Callback { get; }
        public Action CancelledCallback { get; }
        public string ScanditKey { get; }

        private bool Scanned { get; set; }

        public System.Windows.Input.ICommand ScannedCommand { get; }

        private async Task OnScanAsync(string barcode)
        {
            // Only the first scan counts; the flag is set before awaiting navigation, so a
            // disposal caused by it is not mistaken for a cancellation.
            if (Scanned)
            {
                return;
            }
            Scanned = true;

            using (Manager.BeginBusy(false))
            {
                await MessageProcessorViewModel.TryNavigateBackAsync();
                await Callback?.Invoke(barcode);
            }
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
            // If we're cancelling (and not because we found a barcode), fire the cancellation callback
            if (isDisposing && !Scanned)
            {
                CancelledCallback?.Invoke();
            }
        }

        public override void OnNavigatedTo()
        {
        }

        /// <summary>
        /// Leaving is never blocked.
        /// </summary>
        public override Task<bool> TryNavigateBackAsync() => Task.FromResult(true);

        public override bool HideTopChrome => HideChrome;

        /// <summary>
        /// The bottom chrome is hidden in every case, while the top chrome follows the
        /// constructor's hideChrome value.
        /// </summary>
        public override bool HideBottomChrome => true;
    }
}
