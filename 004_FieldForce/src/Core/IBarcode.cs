using System.Threading.Tasks;
using System.Windows.Input;

namespace FieldForce.Core
{
    /// <summary>
    /// The device's hardware barcode reader; the host registers it with [Expose(typeof(IBarcode))]
    /// (005's Barcode drives a Honeywell reader). Each code read goes to BarcodeScannedCommand as
    /// its text.
    /// </summary>
    public interface IBarcode
    {
        ICommand BarcodeScannedCommand { get; set; }

        /// <summary>
        /// Turns the reader on; false when there is none or it could not be turned on.
        /// </summary>
        Task<bool> TryEnableScanningAsync();

        void DisableScanning();
    }
}
