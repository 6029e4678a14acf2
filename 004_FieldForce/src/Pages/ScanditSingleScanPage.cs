/*
 * Shows a camera-driven barcode scanner page and reports at most one result. The constructor wires
 * the default camera into a licensed capture context and registers the page as the capture
 * listener. OnNavigatedTo switches the camera on. The first recognised barcode navigates back and
 * passes its data to Callback. If the page is disposed before any scan, CancelledCallback fires
 * instead. The BarcodeScanned flag is shared by both paths.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.ViewModels;
using Scandit.DataCapture.Barcode.Capture.Unified;
using Scandit.DataCapture.Barcode.Data.Unified;
using Scandit.DataCapture.Core.Capture.Unified;
using Scandit.DataCapture.Core.Source.Unified;
using Scandit.DataCapture.Core.UI.Viewfinder.Unified;

namespace FieldForce.Pages
{
    public class ScanditSingleScanPage : MessageProcessorPage, IBarcodeCaptureListener
    {
        /// <summary>
        /// The device's camera feeds a context licensed by scanditKey, whose barcode capture reads
        /// the usual kinds of code and reports to this page.
        /// </summary>
        public ScanditSingleScanPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, string label, bool hideChrome, string scanditKey, Func<string, Task> callback, Action cancelledCallback)
            : base(messageProcessorViewModel, manager)
        {
            Label = label;
            HideChrome = hideChrome;
            Callback = callback;
            CancelledCallback = cancelledCallback;
            Camera = Camera.GetDefaultCamera();
            DataCaptureContext = DataCaptureContext.ForLicenseKey(scanditKey);
            DataCaptureContext.SetFrameSourceAsync(Camera);
            BarcodeCaptureSettings = BarcodeCaptureSettings.Create();
            // Only the symbologies in this array are enabled; a code of any other kind is not
            // reported.
            foreach (var symbology in new[] { Symbology.Qr, Symbology.DataMatrix, Symbology.Code128, Symbology.Code39, Symbology.Ean13Upca, Symbology.Ean8 })
            {
                BarcodeCaptureSettings.EnableSymbology(symbology, true);
            }
            BarcodeCapture = BarcodeCapture.Create(DataCaptureContext, BarcodeCaptureSettings);
            // Registers this page so OnBarcodeScanned receives results; the remaining listener
            // methods are left empty.
            BarcodeCapture.AddListener(this);
            Viewfinder = new RectangularViewfinder();
        }

        public string Label { get; }
        public bool HideChrome { get; }
        public Func<string, Task> Callback { get; }
        public Action CancelledCallback { get; }

        public Camera Camera { get; }
        public DataCaptureContext DataCaptureContext { get; }
        public BarcodeCapture BarcodeCapture { get; }
        public BarcodeCaptureSettings BarcodeCaptureSettings { get; }
        public IViewfinder Viewfinder { get; }

        /// <summary>
        /// Runs as async void, so any exception is caught and logged here rather than reaching a
        /// caller.
        /// </summary>
        public async void OnBarcodeScanned(BarcodeCapture barcodeCapture, BarcodeCaptureSession session, Scandit.DataCapture.Core.Data.Unified.IFrameData frameData)
        {
            try
            {
                // The flag is set before anything is awaited, so further scans arriving during
                // navigation return at once. If navigating back disposes the page, OnNavigatedAway
                // also sees the flag and does not report a cancellation.
                if (BarcodeScanned)
                {
                    return;
                }
                BarcodeScanned = true;

                using (Manager.BeginBusy(false))
                {
                    // Navigation happens before the callback, so the caller's handler runs after
                    // the scanner has been left.
                    await MessageProcessorViewModel.TryNavigateBackAsync();
                    // Passes the first newly recognised barcode's data, or null if the session has
                    // none; a null Callback is replaced by a completed task.
                    await (Callback?.Invoke(session.NewlyRecognizedBarcodes
                        .FirstOrDefault()?
                        .Data) ?? Task.CompletedTask);
                }
            }
            catch (Exception exception)
            {
                Manager.Log(exception);
            }
        }

        private bool BarcodeScanned { get; set; }

        public override void OnNavigatedTo()
        {
            // The camera is only switched on when the page is shown.
            Camera.SwitchToDesiredStateAsync(FrameSourceState.On);
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
            // If we're cancelling (and not because we found a barcode), fire the cancellation callback
            if (isDisposing && !BarcodeScanned)
            {
                CancelledCallback?.Invoke();
            }
        }

        /// <summary>
        /// Leaving is never blocked.
        /// </summary>
        public override Task<bool> TryNavigateBackAsync() => Task.FromResult(true);

        public void OnObservationStarted(BarcodeCapture barcodeCapture)
        {
        }

        public void OnObservationStopped(BarcodeCapture barcodeCapture)
        {
        }

        public void OnSessionUpdated(BarcodeCapture barcodeCapture, BarcodeCaptureSession session, Scandit.DataCapture.Core.Data.Unified.IFrameData frameData)
        {
        }
    }
}
