// Stands in for Scandit.DataCapture.Barcode.Tracking (BarcodeTracking, its settings, session,
// listener and TrackedBarcode): barcode tracking (MatrixScan) on a context. The codes of a frame
// are the codes in view: one not tracked yet is added with a new identifier, a tracked one no
// longer in view is removed. The listeners get each session, then the overlays show the codes
// added and drop those removed. Every code is tracked: the app's tracking settings choose no kinds.
using System.Collections.Generic;
using System.Linq;
using Scandit.DataCapture.Barcode.Tracking.Data.Unified;
using Scandit.DataCapture.Core.Capture.Unified;
using Scandit.DataCapture.Core.Data.Unified;

namespace Scandit.DataCapture.Barcode.Tracking.Data.Unified
{
	public class TrackedBarcode
	{
		internal TrackedBarcode(int identifier, Barcode.Data.Unified.Barcode barcode)
		{
			Identifier = identifier;
			Barcode = barcode;
		}

		public int Identifier { get; }

		public Barcode.Data.Unified.Barcode Barcode { get; }
	}
}

namespace Scandit.DataCapture.Barcode.Tracking.Capture.Unified
{
	public class BarcodeTrackingSettings
	{
		BarcodeTrackingSettings()
		{
		}

		public static BarcodeTrackingSettings Create() => new BarcodeTrackingSettings();
	}

	public interface IBarcodeTrackingListener
	{
		void OnSessionUpdated(BarcodeTracking barcodeTracking, BarcodeTrackingSession session, IFrameData frameData);

		void OnObservationStarted(BarcodeTracking barcodeTracking);
	}

	public class BarcodeTrackingSession
	{
		internal BarcodeTrackingSession(IList<int> removed)
		{
			RemovedTrackedBarcodes = removed;
		}

		public IList<int> RemovedTrackedBarcodes { get; }
	}

	/// <summary>
	/// An overlay of barcode tracking: it shows the codes tracked.
	/// </summary>
	internal interface ITrackingOverlay
	{
		void Add(TrackedBarcode trackedBarcode);

		void Remove(int identifier);
	}

	public class BarcodeTracking : IDataCaptureMode, IFrameProcessor
	{
		readonly List<IBarcodeTrackingListener> listeners = new List<IBarcodeTrackingListener>();
		readonly Dictionary<string, TrackedBarcode> tracked = new Dictionary<string, TrackedBarcode>();
		int next;

		BarcodeTracking()
		{
		}

		public static BarcodeTracking Create(DataCaptureContext context, BarcodeTrackingSettings settings)
		{
			var tracking = new BarcodeTracking();
			context?.AddMode(tracking);
			return tracking;
		}

		public bool Enabled { get; set; } = true;

		internal List<ITrackingOverlay> Overlays { get; } = new List<ITrackingOverlay>();

		public void AddListener(IBarcodeTrackingListener listener)
		{
			listeners.Add(listener);
			listener.OnObservationStarted(this);
		}

		void IFrameProcessor.Process(Frame frame)
		{
			var removed = tracked.Where(t => !frame.Codes.Contains(t.Key)).ToList();
			foreach (var gone in removed)
				tracked.Remove(gone.Key);
			var added = frame.Codes.Distinct().Where(c => !tracked.ContainsKey(c)).Select(c => tracked[c] = new TrackedBarcode(++next, new Barcode.Data.Unified.Barcode(c))).ToList();
			var session = new BarcodeTrackingSession(removed.Select(r => r.Value.Identifier).ToList());
			foreach (var listener in listeners.ToArray())
				listener.OnSessionUpdated(this, session, frame);
			foreach (var overlay in Overlays.ToArray())
			{
				foreach (var identifier in session.RemovedTrackedBarcodes)
					overlay.Remove(identifier);
				foreach (var trackedBarcode in added)
					overlay.Add(trackedBarcode);
			}
		}
	}
}
