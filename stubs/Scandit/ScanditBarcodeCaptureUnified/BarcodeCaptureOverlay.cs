// Stands in for Scandit.DataCapture.Barcode.UI.Unified.BarcodeCaptureOverlay: on a device it
// outlines the codes a barcode capture reads inside its viewfinder; a console draws nothing.
using Scandit.DataCapture.Core.UI.Unified;
using Scandit.DataCapture.Core.UI.Viewfinder.Unified;
using Xamarin.Forms;

namespace Scandit.DataCapture.Barcode.UI.Unified
{
	public class BarcodeCaptureOverlay : BindableObject, IDataCaptureOverlay
	{
		public static readonly BindableProperty BarcodeCaptureProperty = BindableProperty.Create(nameof(BarcodeCapture), typeof(Capture.Unified.BarcodeCapture), typeof(BarcodeCaptureOverlay), null);
		public static readonly BindableProperty ViewfinderProperty = BindableProperty.Create(nameof(Viewfinder), typeof(IViewfinder), typeof(BarcodeCaptureOverlay), null);

		public Capture.Unified.BarcodeCapture BarcodeCapture { get => (Capture.Unified.BarcodeCapture)GetValue(BarcodeCaptureProperty); set => SetValue(BarcodeCaptureProperty, value); }

		public IViewfinder Viewfinder { get => (IViewfinder)GetValue(ViewfinderProperty); set => SetValue(ViewfinderProperty, value); }
	}
}
