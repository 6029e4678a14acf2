using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// Reads text with the camera: with Anyline (printed text; the configuration's AnylineKey) or
    /// with Scandit (the text of a code; BarcodeScanditKey), as the configuration's
    /// TextScanProvider says (Anyline by default). The text goes under DataSource and the
    /// element's Script runs.
    /// </summary>
    [Expose(typeof(Control))]
    public class TextScanButton : ScanButton
    {
        public TextScanButton(Manager manager) : base(manager)
        {
        }

        protected override async Task ScanAsync()
        {
            var provider = Manager.FetchConfigurationValue("TextScanProvider", "Anyline");
            switch (provider)
            {
                case "Anyline":
                    await MessageProcessorViewModel.NavigateAnylineTextScanAsync(ScanLabel, HideChrome, Manager.FetchConfigurationValue("AnylineKey"), OnScannedAsync, null);
                    break;
                case "Scandit":
                    await MessageProcessorViewModel.NavigateScanditTextScanAsync(ScanLabel, HideChrome, Manager.FetchConfigurationValue("BarcodeScanditKey"), OnScannedAsync, null);
                    break;
                default:
                    await Manager.DisplayAlertAsync(MessageProcessorViewModel.CurrentLocalisation, $"Invalid TextScanProvider {provider}");
                    break;
            }
        }

        Task OnScannedAsync(string text)
        {
            Imdb[PrefixDataSource(DataSource)] = text;
            return RunScriptAsync("Script", Prefix);
        }
    }
}
