// Stands in for 005's ScanditBarcodeViewRenderer (Renderers/ScanditBarcodeViewRenderer.cs), on the
// Scandit stand-in (stubs/Scandit), whose camera asks at the app's prompt for the codes in front of
// it: a camera reading QR codes with the view's licence key; the first code read switches it off
// and runs the view's BarcodeScannedCommand.
using System.Linq;
using FieldForce.XamlControls;
using Scandit.DataCapture.Barcode.Capture.Unified;
using Scandit.DataCapture.Barcode.Data.Unified;
using Scandit.DataCapture.Core.Capture.Unified;
using Scandit.DataCapture.Core.Data.Unified;
using Scandit.DataCapture.Core.Source.Unified;
using Xamarin.Forms;

namespace FieldForce.Host
{
	public class ScanditBarcodeViewRenderer : IBarcodeCaptureListener
	{
		readonly ScanditBarcodeView element;

		public ScanditBarcodeViewRenderer(ScanditBarcodeView element)
		{
			this.element = element;
			Device.BeginInvokeOnMainThread(Start);
		}

		DataCaptureContext DataCaptureContext { get; set; }
		BarcodeCapture BarcodeCapture { get; set; }
		Camera Camera { get; set; }

		async void Start()
		{
			DataCaptureContext = DataCaptureContext.ForLicenseKey(element.ScanditKey);
			Camera = Camera.GetDefaultCamera();
			await DataCaptureContext.SetFrameSourceAsync(Camera);
			var settings = BarcodeCaptureSettings.Create();
			settings.EnableSymbology(Symbology.Qr, true);
			BarcodeCapture = BarcodeCapture.Create(DataCaptureContext, settings);
			BarcodeCapture.AddListener(this);
			BarcodeCapture.Enabled = true;
			await Camera.SwitchToDesiredStateAsync(FrameSourceState.On);
		}

		public async void OnBarcodeScanned(BarcodeCapture barcodeCapture, BarcodeCaptureSession session, IFrameData frameData)
		{
			var barcode = session.NewlyRecognizedBarcodes?.FirstOrDefault()?.Data;
			if (barcode != null)
			{
				BarcodeCapture.Enabled = false;
				await Camera.SwitchToDesiredStateAsync(FrameSourceState.Off);
				element.BarcodeScannedCommand?.Execute(barcode);
			}
		}

		public void OnObservationStarted(BarcodeCapture barcodeCapture)
		{
		}

		public void OnSessionUpdated(BarcodeCapture barcodeCapture, BarcodeCaptureSession session, IFrameData frameData)
		{
		}
	}
}
