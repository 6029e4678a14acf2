namespace FieldForce.Managers
{
    using FieldForce.Core;
    using FieldForce.Model;
    using FieldForce.Model.Header;
    using FieldForce.ViewModels;
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Defines the <see cref="ScanditManager" />
    /// </summary>
    public class ScanditManager
    {
        /// <summary>
        /// Triggers a barcode scanning flow where only one barcode can be returned at a time
        /// </summary>
        /// <param name="messageProcessorViewModel">The message processor view model</param>
        /// <param name="label">Defines label to overwrite the popup label</param>
        /// <param name="hideChrome">Defines whether the camera screen is hidden</param>
        /// <returns>A <see cref="Task"/></returns>
        public static async Task<string> ScanSingleBarcodeAsync(MessageProcessorViewModel messageProcessorViewModel, string label, bool hideChrome)
        {
            var barcodeKey = messageProcessorViewModel.Manager.FetchConfigurationValue("BarcodeScanditKey");
            // The scan page reports back through callbacks, and this source turns those callbacks
            // into the awaited result.
            TaskCompletionSource<string> taskCompletionSource = new TaskCompletionSource<string>();
            // The navigation await finishes when the page is shown, not when a barcode is read.
            // The method then waits on the completion source.
            await messageProcessorViewModel.NavigateScanditSingleScanAsync(label, hideChrome, barcodeKey, async barcode =>
            {
                // Store the barcode in the captured value. This will in turn trigger the processing of the message.
                taskCompletionSource.SetResult(barcode);
            }, () =>
            {
                // A cancelled scan returns null rather than throwing.
                taskCompletionSource.SetResult(null);
            });

            return await taskCompletionSource.Task;
        }


        /// <summary>
        /// Triggers a barcode scanning flow where multiple barcodes can be returned
        /// </summary>
        /// <param name="messageProcessorViewModel">The message processor view model</param>
        /// <param name="label">Defines label to overwrite the popup label</param>
        /// <param name="hideChrome">Defines whether the camera screen is hidden</param>
        /// <param name="fetchLayoutForBarcodeCallback">Fetches the configured layout for a barcode. Return null to use the default layout.</param>
        /// <returns>A <see cref="Task"/></returns>
        public static async Task ScanMatrixBarcodeAsync(MessageProcessorViewModel messageProcessorViewModel, string label, bool hideChrome, Func<string, OverlayLayout> fetchLayoutForBarcodeCallback)
        {
            var barcodeKey = messageProcessorViewModel.Manager.FetchConfigurationValue("BarcodeScanditKey");
            // Results are handled inside the scan flow and the layout callback. This method
            // returns nothing and does not wait for the scanning to end.
            await messageProcessorViewModel.NavigateScanditMatrixScanAsync(label, hideChrome, barcodeKey, fetchLayoutForBarcodeCallback);
        }
    }
}
