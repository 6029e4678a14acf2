using System.Threading.Tasks;
using System.Windows.Input;

namespace FieldForce.Core
{
    /// <summary>
    /// The device's barcode reader; the platform's host registers it with [Expose(typeof(IBarcode))].
    /// Each code read while scanning is enabled is passed to BarcodeScannedCommand.
    /// </summary>
    public interface IBarcode
    {
        ICommand BarcodeScannedCommand { get; set; }

        /// <summary>
        /// False when no reader could be enabled.
        /// </summary>
        Task<bool> TryEnableScanningAsync();

        void DisableScanning();
    }
}
