// Stands in for Scandit.DataCapture.Barcode.Capture.Unified (BarcodeCapture, its settings,
// session and listener): single barcode capture on a context. Each frame's codes are recognised
// when the settings enable some symbology (the typed text shows no kind, so any enabled one
// reads it) and handed to the listeners.
using System.Collections.Generic;
using System.Linq;
using Scandit.DataCapture.Barcode.Data.Unified;
using Scandit.DataCapture.Core.Capture.Unified;
using Scandit.DataCapture.Core.Data.Unified;

namespace Scandit.DataCapture.Barcode.Capture.Unified
{
	public class BarcodeCaptureSettings
	{
		BarcodeCaptureSettings()
		{
		}

		internal HashSet<Symbology> Symbologies { get; } = new HashSet<Symbology>();

		public static BarcodeCaptureSettings Create() => new BarcodeCaptureSettings();

		public void EnableSymbology(Symbology symbology, bool enabled)
		{
			if (enabled)
				Symbologies.Add(symbology);
			else
				Symbologies.Remove(symbology);
		}
	}

	public interface IBarcodeCaptureListener
	{
		void OnBarcodeScanned(BarcodeCapture barcodeCapture, BarcodeCaptureSession session, IFrameData frameData);

		void OnSessionUpdated(BarcodeCapture barcodeCapture, BarcodeCaptureSession session, IFrameData frameData);

		void OnObservationStarted(BarcodeCapture barcodeCapture);
	}

	public class BarcodeCaptureSession
	{
		internal BarcodeCaptureSession(IList<Data.Unified.Barcode> newlyRecognizedBarcodes)
		{
			NewlyRecognizedBarcodes = newlyRecognizedBarcodes;
		}

		public IList<Data.Unified.Barcode> NewlyRecognizedBarcodes { get; }
	}

	public class BarcodeCapture : IDataCaptureMode, IFrameProcessor
	{
		readonly BarcodeCaptureSettings settings;
		readonly List<IBarcodeCaptureListener> listeners = new List<IBarcodeCaptureListener>();

		BarcodeCapture(BarcodeCaptureSettings settings)
		{
			this.settings = settings;
		}

		public static BarcodeCapture Create(DataCaptureContext context, BarcodeCaptureSettings settings)
		{
			var capture = new BarcodeCapture(settings);
			context?.AddMode(capture);
			return capture;
		}

		public bool Enabled { get; set; } = true;

		public void AddListener(IBarcodeCaptureListener listener)
		{
			listeners.Add(listener);
			listener.OnObservationStarted(this);
		}

		void IFrameProcessor.Process(Frame frame)
		{
			var session = new BarcodeCaptureSession(settings.Symbologies.Count == 0 ? new List<Data.Unified.Barcode>() : frame.Codes.Select(c => new Data.Unified.Barcode(c)).ToList());
			foreach (var listener in listeners.ToArray())
			{
				if (session.NewlyRecognizedBarcodes.Count > 0)
					listener.OnBarcodeScanned(this, session, frame);
				listener.OnSessionUpdated(this, session, frame);
			}
		}
	}
}
