using System.Windows.Input;
using Xamarin.Forms;

namespace FieldForce.XamlControls
{
    /// <summary>
    /// Scandit's camera reading QR codes with the licence key ScanditKey; the platform's renderer
    /// (ScanditBarcodeViewRenderer) runs BarcodeScannedCommand with the first code's text.
    /// </summary>
    public class ScanditBarcodeView : View
    {
        public static readonly BindableProperty ScanditKeyProperty = BindableProperty.Create(nameof(ScanditKey), typeof(string), typeof(ScanditBarcodeView), null);
        public static readonly BindableProperty BarcodeScannedCommandProperty = BindableProperty.Create(nameof(BarcodeScannedCommand), typeof(ICommand), typeof(ScanditBarcodeView), null);

        public string ScanditKey
        {
            get => (string)GetValue(ScanditKeyProperty);
            set => SetValue(ScanditKeyProperty, value);
        }

        public ICommand BarcodeScannedCommand
        {
            get => (ICommand)GetValue(BarcodeScannedCommandProperty);
            set => SetValue(BarcodeScannedCommandProperty, value);
        }
    }
}
