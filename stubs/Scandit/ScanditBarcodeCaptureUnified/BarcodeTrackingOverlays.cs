// Stands in for Scandit.DataCapture.Barcode.Tracking.UI.Unified (the basic and advanced overlays
// of barcode tracking and their listeners): set on a tracking, an overlay asks its listener how to
// show each code added (the basic one a brush, the advanced one a view placed by an anchor and an
// offset) and keeps that until the code is removed. A console draws none of it.
using System.Collections.Generic;
using Scandit.DataCapture.Barcode.Tracking.Capture.Unified;
using Scandit.DataCapture.Barcode.Tracking.Data.Unified;
using Scandit.DataCapture.Core.Common.Geometry.Unified;
using Scandit.DataCapture.Core.UI.Style.Unified;
using Scandit.DataCapture.Core.UI.Unified;
using Xamarin.Forms;
using Brush = Scandit.DataCapture.Core.UI.Style.Unified.Brush;

namespace Scandit.DataCapture.Barcode.Tracking.UI.Unified
{
	public interface IBarcodeTrackingBasicOverlayListener
	{
		Brush BrushForTrackedBarcode(BarcodeTrackingBasicOverlay overlay, TrackedBarcode trackedBarcode);
	}

	public interface IBarcodeTrackingAdvancedOverlayListener
	{
		View ViewForTrackedBarcode(BarcodeTrackingAdvancedOverlay overlay, TrackedBarcode trackedBarcode);

		Anchor AnchorForTrackedBarcode(BarcodeTrackingAdvancedOverlay overlay, TrackedBarcode trackedBarcode);

		PointWithUnit OffsetForTrackedBarcode(BarcodeTrackingAdvancedOverlay overlay, TrackedBarcode trackedBarcode);
	}

	/// <summary>
	/// An overlay joined to the tracking set on it.
	/// </summary>
	public abstract class TrackingOverlay : BindableObject, IDataCaptureOverlay, ITrackingOverlay
	{
		public static readonly BindableProperty BarcodeTrackingProperty = BindableProperty.Create(nameof(BarcodeTracking), typeof(BarcodeTracking), typeof(TrackingOverlay), null,
			propertyChanged: (s, o, n) =>
			{
				((BarcodeTracking)o)?.Overlays.Remove((TrackingOverlay)s);
				((BarcodeTracking)n)?.Overlays.Add((TrackingOverlay)s);
			});

		public BarcodeTracking BarcodeTracking { get => (BarcodeTracking)GetValue(BarcodeTrackingProperty); set => SetValue(BarcodeTrackingProperty, value); }

		internal abstract void Add(TrackedBarcode trackedBarcode);

		internal abstract void Remove(int identifier);

		void ITrackingOverlay.Add(TrackedBarcode trackedBarcode) => Add(trackedBarcode);

		void ITrackingOverlay.Remove(int identifier) => Remove(identifier);
	}

	public class BarcodeTrackingBasicOverlay : TrackingOverlay
	{
		public static readonly BindableProperty ListenerProperty = BindableProperty.Create(nameof(Listener), typeof(IBarcodeTrackingBasicOverlayListener), typeof(BarcodeTrackingBasicOverlay), null);

		readonly Dictionary<int, Brush> brushes = new Dictionary<int, Brush>();

		public IBarcodeTrackingBasicOverlayListener Listener { get => (IBarcodeTrackingBasicOverlayListener)GetValue(ListenerProperty); set => SetValue(ListenerProperty, value); }

		public void SetBrushForTrackedBarcode(TrackedBarcode trackedBarcode, Brush brush)
		{
			if (brushes.ContainsKey(trackedBarcode.Identifier))
				brushes[trackedBarcode.Identifier] = brush;
		}

		internal override void Add(TrackedBarcode trackedBarcode) => brushes[trackedBarcode.Identifier] = Listener?.BrushForTrackedBarcode(this, trackedBarcode);

		internal override void Remove(int identifier) => brushes.Remove(identifier);
	}

	public class BarcodeTrackingAdvancedOverlay : TrackingOverlay
	{
		public static readonly BindableProperty ListenerProperty = BindableProperty.Create(nameof(Listener), typeof(IBarcodeTrackingAdvancedOverlayListener), typeof(BarcodeTrackingAdvancedOverlay), null);

		readonly Dictionary<int, (View View, Anchor Anchor, PointWithUnit Offset)> views = new Dictionary<int, (View, Anchor, PointWithUnit)>();

		public IBarcodeTrackingAdvancedOverlayListener Listener { get => (IBarcodeTrackingAdvancedOverlayListener)GetValue(ListenerProperty); set => SetValue(ListenerProperty, value); }

		internal override void Add(TrackedBarcode trackedBarcode)
		{
			var listener = Listener;
			if (listener != null)
				views[trackedBarcode.Identifier] = (listener.ViewForTrackedBarcode(this, trackedBarcode), listener.AnchorForTrackedBarcode(this, trackedBarcode), listener.OffsetForTrackedBarcode(this, trackedBarcode));
		}

		internal override void Remove(int identifier) => views.Remove(identifier);
	}
}
