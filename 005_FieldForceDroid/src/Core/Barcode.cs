/*
 * Wraps a barcode reader from the scanner library behind IBarcode. TryEnableScanningAsync tears
 * down any reader it already holds, then opens and enables the first connected reader, and only
 * then attaches OnBarcodeDataReady. Each scan then flows from the reader event into
 * BarcodeScannedCommand. DisableScanning disables, closes and drops the current reader. Both paths
 * swallow failures: the first reports them as false, the second simply clears the field.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FieldForce.Core;
using Honeywell.AIDC.CrossPlatform;

namespace FieldForce.Droid.Core
{
    [Expose(typeof (IBarcode))]
    public class Barcode : IBarcode
    {
        /// <summary>
        /// Receives the scanned data of each read; while it is null, reads are dropped.
        /// </summary>
        public System.Windows.Input.ICommand BarcodeScannedCommand { get; set; }

        private BarcodeReader BarcodeReader { get; set; }

        /// <summary>
        /// Returns true only when a reader was found, opened and enabled; no connected reader, a
        /// failing step or any exception gives false, and only the first listed reader is used.
        /// </summary>
        public async Task<bool> TryEnableScanningAsync()
        {
            try
            {
                var readers = await BarcodeReader.GetConnectedBarcodeReaders(null);

                if (!readers.Any())
                {
                    return false;
                }

                BarcodeReaderInfo readerInfo = readers.First();

                // Teardown errors of the old reader are ignored so they cannot stop a fresh reader
                // being created.
                if (BarcodeReader != null)
                {
                    // Detaching before closing keeps the old reader from calling
                    // OnBarcodeDataReady during or after teardown.
                    BarcodeReader.BarcodeDataReady -= OnBarcodeDataReady;

                    try
                    {
                        await BarcodeReader.EnableAsync(false);

                        await BarcodeReader.CloseAsync();

                        BarcodeReader.Dispose();
                    }
                    catch
                    {
                    }

                    BarcodeReader = null;
                }

                BarcodeReader = new BarcodeReader(readerInfo.ScannerName, null);

                BarcodeReaderBase.Result openResult = await BarcodeReader.OpenAsync();

                // READER_ALREADY_OPENED is treated like SUCCESS, so enabling still goes ahead.
                if (openResult.Code != BarcodeReaderBase.Result.Codes.SUCCESS &&
                    openResult.Code != BarcodeReaderBase.Result.Codes.READER_ALREADY_OPENED)
                {
                    return false;
                }

                BarcodeReaderBase.Result enableResult = await BarcodeReader.EnableAsync(true);

                if (enableResult.Code != BarcodeReaderBase.Result.Codes.SUCCESS)
                {
                    return false;
                }

                // The handler is attached only after enabling succeeds. Calling this again detaches
                // and closes the old reader before creating a new one.
                BarcodeReader.BarcodeDataReady += OnBarcodeDataReady;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Being async void, callers cannot await this; the field is cleared after the awaited
        /// close, and any exception on the way is ignored so the clearing still happens.
        /// </summary>
        public async void DisableScanning()
        {
            try
            {
                if (BarcodeReader != null)
                {
                    await BarcodeReader.EnableAsync(false);

                    await BarcodeReader.CloseAsync();

                    BarcodeReader.Dispose();
                }
            }
            catch
            {
            }

            BarcodeReader = null;
        }

        /// <summary>
        /// Exceptions from the command are swallowed so they never propagate back into the reader's
        /// event dispatch.
        /// </summary>
        private void OnBarcodeDataReady(object sender, BarcodeDataArgs e)
        {
            try
            {
                BarcodeScannedCommand?.Execute(e.Data);
            }
            catch
            {
            }
        }
    }
}
