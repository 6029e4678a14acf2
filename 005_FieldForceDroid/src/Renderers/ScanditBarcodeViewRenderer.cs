/*
 * Hosts a Scandit DataCaptureView that scans QR codes with the default camera and reports the
 * first recognised code to the element's BarcodeScannedCommand. When the first element arrives,
 * OnElementChanged builds a capture context from the element's license key and attaches the camera
 * as the frame source. It then creates a QR-only BarcodeCapture with this renderer as listener,
 * sets the native view, and turns capture and camera on. OnBarcodeScanned stops after one code: it
 * disables capture and switches the camera off before running the command. Dispose disables
 * capture, removes the listener and asks the camera to turn off.
 */
using FieldForce.XamlControls;
using Scandit.DataCapture.Barcode.Capture;
using Scandit.DataCapture.Barcode.Data;
using Scandit.DataCapture.Core.Capture;
using Scandit.DataCapture.Core.Data;
using Scandit.DataCapture.Core.Source;
using Scandit.DataCapture.Core.UI;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace FieldForce.Droid.Renderers
{
    public class ScanditBarcodeViewRenderer : ViewRenderer<ScanditBarcodeView, DataCaptureView>, IBarcodeCaptureListener
    {        
        private DataCaptureContext DataCaptureContext { get; set; }
        private BarcodeCapture BarcodeCapture { get; set; }
        private Camera Camera { get; set; }

        public ScanditBarcodeViewRenderer(Android.Content.Context context) : base(context)
        { 
        }

        /// <summary>
        /// Because the method is async void, it returns to its caller at the first await. Control
        /// is set only after the frame source has been attached.
        /// </summary>
        protected override async void OnElementChanged(ElementChangedEventArgs<ScanditBarcodeView> e)
        {
            base.OnElementChanged(e);

            if(Control == null && e.NewElement != null)
            {
                DataCaptureContext = DataCaptureContext.ForLicenseKey(e.NewElement.ScanditKey);

                Camera = Camera.GetDefaultCamera();

                await DataCaptureContext.SetFrameSourceAsync(Camera);

                var settings = BarcodeCaptureSettings.Create();
                // Only the QR symbology is enabled, so other barcode types are not reported.
                settings.EnableSymbology(Symbology.Qr, true);

                BarcodeCapture = BarcodeCapture.Create(DataCaptureContext, settings);
                BarcodeCapture.AddListener(this);

                var view = DataCaptureView.Create(Context, DataCaptureContext);
                SetNativeControl(view);

                BarcodeCapture.Enabled = true;
                await Camera.SwitchToDesiredStateAsync(FrameSourceState.On);   
            }
        }

        public async void OnBarcodeScanned(BarcodeCapture barcodeCapture, BarcodeCaptureSession session, IFrameData frameData)
        {
            // Only the first newly recognised barcode in this session update is used. If there is
            // none, or its Data is null, nothing happens and scanning continues.
            var barcode = session.NewlyRecognizedBarcodes?.FirstOrDefault()?.Data;

            if (barcode != null)
            {
                // Nothing in this renderer turns capture or the camera back on, so after one
                // successful scan the view stays stopped.
                BarcodeCapture.Enabled = false;
                await Camera.SwitchToDesiredStateAsync(FrameSourceState.Off);

                Element.BarcodeScannedCommand?.Execute(barcode);
            }            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (BarcodeCapture != null)
                {
                    BarcodeCapture.Enabled = false;
                    BarcodeCapture.RemoveListener(this);
                }
                // The camera switch is started but not awaited, since Dispose is synchronous.
                Camera?.SwitchToDesiredStateAsync(FrameSourceState.Off);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// These listener callbacks belong to IBarcodeCaptureListener and are left empty; only
        /// OnBarcodeScanned acts on capture events.
        /// </summary>
        public void OnObservationStarted(BarcodeCapture barcodeCapture)
        {
        }

        public void OnObservationStopped(BarcodeCapture barcodeCapture)
        {
        }

        public void OnSessionUpdated(BarcodeCapture barcodeCapture, BarcodeCaptureSession session, IFrameData frameData)
        {
        }
    }
}
