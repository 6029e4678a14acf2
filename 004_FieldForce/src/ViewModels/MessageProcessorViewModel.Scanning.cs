using System;
using System.Threading.Tasks;
using FieldForce.Controls;
using FieldForce.Model.Header;
using FieldForce.Pages;

namespace FieldForce.ViewModels
{
    public partial class MessageProcessorViewModel
    {
        #region Scanning

        /// <summary>
        /// Shows the camera scanner (ZXing); the first code read goes back and is handed to callback.
        /// </summary>
        public Task NavigateBarcodeScanAsync(string label, bool hideChrome, Func<string, Task> callback)
        {
            return PushAsync(new BarcodeScanPage(this, Manager, label, hideChrome, callback, null), false);
        }

        /// <summary>
        /// Asks for the PIN a code was made with, showing message; pinTask ends true once the PIN
        /// is typed, false when the page is left without it.
        /// </summary>
        public Task NavigatePINEntryAsync(string label, bool hideChrome, string pin, string message, TaskCompletionSource<bool> pinTask)
        {
            return PushAsync(new PINEntryPage(this, Manager, label, hideChrome, pin, message, pinTask), false);
        }

        /// <summary>
        /// Shows Scandit's single barcode scan with the licence key; the first code read goes back
        /// and is handed to onScan, leaving without one calls onCancel.
        /// </summary>
        public Task NavigateScanditSingleScanAsync(string label, bool hideChrome, string scanditKey, Func<string, Task> onScan, Action onCancel)
        {
            return PushAsync(new ScanditSingleScanPage(this, Manager, label, hideChrome, scanditKey, onScan, onCancel), false);
        }

        /// <summary>
        /// Shows Scandit's MatrixScan with the licence key: each code in view is shown with the
        /// overlay fetchLayoutForBarcode gives for its text.
        /// </summary>
        public Task NavigateScanditMatrixScanAsync(string label, bool hideChrome, string scanditKey, Func<string, OverlayLayout> fetchLayoutForBarcode)
        {
            return PushAsync(new ScanditMatrixScanPage(this, Manager, label, hideChrome, scanditKey, fetchLayoutForBarcode), false);
        }

        /// <summary>
        /// Shows Scandit's camera reading the text of a code; it goes back and is handed to callback.
        /// </summary>
        public Task NavigateScanditTextScanAsync(string label, bool hideChrome, string scanditKey, Func<string, Task> callback, Action cancelledCallback)
        {
            return PushAsync(new ScanditTextScanPage(this, Manager, label, hideChrome, scanditKey, callback, cancelledCallback), false);
        }

        /// <summary>
        /// Shows Anyline's camera reading printed text; it goes back and is handed to callback.
        /// </summary>
        public Task NavigateAnylineTextScanAsync(string label, bool hideChrome, string anylineKey, Func<string, Task> callback, Action cancelledCallback)
        {
            return PushAsync(new AnylineTextScanPage(this, Manager, label, hideChrome, anylineKey, callback, cancelledCallback), false);
        }

        /// <summary>
        /// Shows Anyline's camera reading a driving licence; its fields go back and are handed to
        /// callback.
        /// </summary>
        public Task NavigateAnylineLicenceScanAsync(string label, bool hideChrome, Func<LicenceModel, Task> callback, Action cancelledCallback)
        {
            return PushAsync(new AnylineLicenceScanPage(this, Manager, label, hideChrome, callback, cancelledCallback), false);
        }

        #endregion
    }
}
