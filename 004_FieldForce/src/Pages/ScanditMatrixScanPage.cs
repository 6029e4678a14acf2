using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using FieldForce.Core;
using FieldForce.Model.Header;
using FieldForce.ViewModels;
using FieldForce.XamlControls;
using FieldForce.XamlControls.Renderers;
using FormsService.Rest;
using Scandit.DataCapture.Barcode.Tracking.Capture.Unified;
using Scandit.DataCapture.Barcode.Tracking.Data.Unified;
using Scandit.DataCapture.Barcode.Tracking.UI.Unified;
using Scandit.DataCapture.Core.Capture.Unified;
using Scandit.DataCapture.Core.Common.Geometry.Unified;
using Scandit.DataCapture.Core.Data.Unified;
using Scandit.DataCapture.Core.Source.Unified;
using Scandit.DataCapture.Core.UI.Style.Unified;
using Scandit.DataCapture.Core.UI.Viewfinder.Unified;
using SkiaSharp.Views.Forms;
using BrivaNix;
using Xamarin.Forms;
using Brush = Scandit.DataCapture.Core.UI.Style.Unified.Brush;

namespace FieldForce.Pages
{
	public class ScanditMatrixScanPage : MessageProcessorPage, IBarcodeTrackingListener, IBarcodeTrackingBasicOverlayListener, IBarcodeTrackingAdvancedOverlayListener
	{
		/// <summary>
		/// Links one tracked identifier to its card, its layout source and its highlight.
		/// </summary>
		public class OverlayView
		{
			public TrackedBarcode TrackedBarcode { get; set; }
			public Canvas Canvas { get; set; }
			public OverlayLayout OverlayLayout { get; set; }
			public Brush HighlightBrush { get; set; }
		}

		private readonly Brush HighlightedBrush = new Brush(Color.FromUint(0x01000000), Color.Red, 4);

		private Dictionary<int, OverlayView> Overlays { get; }

		/// <summary>
		/// The device's camera feeds a context licensed by scanditKey, whose barcode tracking
		/// reports to this page; the overlays in the page's template ask it for each code's view.
		/// </summary>
		public ScanditMatrixScanPage(MessageProcessorViewModel messageProcessorViewModel, Manager manager, string label, bool hideChrome, string scanditKey, Func<string, OverlayLayout> fetchLayoutForBarcodeCallback)
			: base(messageProcessorViewModel, manager)
		{
			Label = label;
			HideChrome = hideChrome;
			FetchLayoutForBarcodeCallback = fetchLayoutForBarcodeCallback;
			Overlays = new Dictionary<int, OverlayView>();
			Camera = Camera.GetDefaultCamera();
			DataCaptureContext = DataCaptureContext.ForLicenseKey(scanditKey);
			DataCaptureContext.SetFrameSourceAsync(Camera);
			BarcodeTrackingSettings = BarcodeTrackingSettings.Create();
			BarcodeTracking = BarcodeTracking.Create(DataCaptureContext, BarcodeTrackingSettings);
			BarcodeTracking.AddListener(this);
		}

		public string Label { get; }

		public bool HideChrome { get; }

		public Func<string, OverlayLayout> FetchLayoutForBarcodeCallback { get; }

		public Camera Camera { get; }

		public DataCaptureContext DataCaptureContext { get; }
		public BarcodeTracking BarcodeTracking { get; }
		public BarcodeTrackingSettings BarcodeTrackingSettings { get; }
		public BarcodeTrackingBasicOverlay BasicOverlay { get; set; }
		public BarcodeTrackingAdvancedOverlay AdvancedOverlay { get; set; }

		public override void OnNavigatedAway(bool isDisposing)
		{
			// Handlers stay attached when the page is only covered, so cards keep updating.
			if (isDisposing)
			{
				foreach (var overlay in Overlays.Values)
				{
					overlay.OverlayLayout.NotifyChanged -= OnOverlayLayoutNotify;
				}
			}
		}

		public override void OnNavigatedTo()
		{
			Camera.SwitchToDesiredStateAsync(FrameSourceState.On);
		}

		public override Task<bool> TryNavigateBackAsync()
		{
			return Task.FromResult(true);
		}

		public void OnObservationStarted(BarcodeTracking barcodeTracking)
		{
		}

		public void OnObservationStopped(BarcodeTracking barcodeTracking)
		{
		}

		public void OnSessionUpdated(BarcodeTracking barcodeTracking, BarcodeTrackingSession session, IFrameData frameData)
		{
			// Tracking callbacks are not assumed to be on the UI thread, so Overlays is changed
			// only inside this dispatch. Enabled is read when the action runs, so removals are
			// dropped if tracking was switched off in between.
			Device.InvokeOnMainThreadAsync(() =>
			{
				// skip if the tracking is disabled or was disabled in the meantime
				if (!this.BarcodeTracking.Enabled)
				{
					return;
				}

				foreach (int identifier in session.RemovedTrackedBarcodes)
				{
					// When a tracked barcode is lost, it will be removed from
					// the tracking session. This means it will not be present 
					// in the tracked barcodes list anymore. This means that 
					// this sample will not be able to know what the 
					// disappeared barcodes were and will not be able to find 
					// the right instance of the view to remove from the
					// overlay. For this reason we keep a list of all of the
					// views used for overlay in this dictionary so that 
					// when this session is available, we can clean up.
					Overlays.Remove(identifier);
				}
			});
		}

		public Brush BrushForTrackedBarcode(BarcodeTrackingBasicOverlay overlay, TrackedBarcode trackedBarcode)
		{
			if (Overlays.TryGetValue(trackedBarcode.Identifier, out OverlayView overlayView))
			{
				// The overlay is kept so OnOverlayLayoutNotify can push new brushes to it.
				this.BasicOverlay = overlay;
				
				/* We check to see if the overlay exists in the list of all
				 * overlays we create. The list of all the overlays we create 
				 * is important to keep for later use. For example when the 
				 * tracking of a barcode is lost we need to know what the
				 * view we attached to the overlay is, but at that time the 
				 * barcode is already removed from the tracking session and we
				 * need to find out in another way what view was associated
				 * with it - we can look that up the dictionary
				 */
				return overlayView.HighlightBrush;
			}

			// if none is set, don't highlight
			return HighlightedBrush;
		}

		public void OnTrackedBarcodeTapped(BarcodeTrackingBasicOverlay overlay, TrackedBarcode trackedBarcode)
		{
		}

		public View ViewForTrackedBarcode(BarcodeTrackingAdvancedOverlay overlay, TrackedBarcode trackedBarcode)
		{
			this.AdvancedOverlay = overlay;

			// Each identifier gets one card, built on first request and reused afterwards. Later
			// content changes reach it only through NotifyChanged.
			if (!Overlays.TryGetValue(trackedBarcode.Identifier, out OverlayView overlayView))
			{
				var overlayLayout = FetchLayoutForBarcodeCallback(trackedBarcode.Barcode.Data);
				// This handler is detached in OnNavigatedAway, but only for layouts still held in
				// Overlays at that time.
				overlayLayout.NotifyChanged += OnOverlayLayoutNotify;

				// Alpha 0.8 keeps the branding colour while letting the camera image show through
				// the card.
				var c = new Canvas
				{
					Background = Color.FromRgba(
						(double) Manager.Branding.ItemBackground.R,
						(double) Manager.Branding.ItemBackground.G,
						(double) Manager.Branding.ItemBackground.B,
						0.8),
					Foreground = Manager.Branding.ItemForeground,

					Renderer = new LayoutRenderer
					{
						HeaderLayout = overlayLayout.Layout,
						Margin = new Thickness(6.0)
					},

					WidthRequest = overlayLayout.Width,
					HeightRequest = overlayLayout.Height,
				};
				c.EnableManualMeasure = true;
				c.ManualMeasure();
				c.InvalidateSurface();

				overlayView = new OverlayView
				{
					TrackedBarcode = trackedBarcode,
					Canvas = c,
					OverlayLayout = overlayLayout,

					HighlightBrush = new Brush(overlayLayout.BarcodeBackground, overlayLayout.BarcodeBorder, overlayLayout.BarcodeBorderThickness)
				};
				Overlays[trackedBarcode.Identifier] = overlayView;
			}
			return overlayView.Canvas;
		}

		private void OnOverlayLayoutNotify(object sender, EventArgs e)
		{
			var layout = (OverlayLayout) sender;

			// The sender is matched by reference across all cards. If its card was already
			// removed, the change is ignored.
			var overlayView = Overlays.Values.FirstOrDefault(v => v.OverlayLayout == layout);
			if (overlayView != null)
			{
				overlayView.Canvas.Renderer = new LayoutRenderer
				{
					HeaderLayout = layout.Layout,
					Margin = new Thickness(6.0)
				};

				overlayView.Canvas.WidthRequest = layout.Width;
				overlayView.Canvas.HeightRequest = layout.Height;
				overlayView.Canvas.ManualMeasure();
				overlayView.Canvas.InvalidateSurface();

				overlayView.HighlightBrush = new Brush(layout.BarcodeBackground, layout.BarcodeBorder, layout.BarcodeBorderThickness);
				// BasicOverlay is null until BrushForTrackedBarcode has run for a known card.
				// Until then the new brush is only stored, and it is returned from there on the
				// next request.
				BasicOverlay?.SetBrushForTrackedBarcode(overlayView.TrackedBarcode, overlayView.HighlightBrush);
			}
		}

		public Anchor AnchorForTrackedBarcode(BarcodeTrackingAdvancedOverlay overlay, TrackedBarcode trackedBarcode)
		{
			return Anchor.TopCenter;
		}

		/// <summary>
		/// Fractions are relative to the card's own size, so with the TopCenter anchor a y of -1
		/// lifts the card by its full height. A 100-unit card ends 100 units higher, with its
		/// bottom edge at the barcode's top centre.
		/// </summary>
		public PointWithUnit OffsetForTrackedBarcode(BarcodeTrackingAdvancedOverlay overlay, TrackedBarcode trackedBarcode)
		{
			// when set to -1, scandit library knows to calculate
			return new PointWithUnit(
				new FloatWithUnit(0f, MeasureUnit.Fraction),
				new FloatWithUnit(-1f, MeasureUnit.Fraction));
		}
	}
}
