/*
 * Writes each barcode from a hardware scanner into every Imdb entry listed in the "DataSource"
 * attribute, and runs the control's "Script" after each write. The constructor points the
 * scanner's command at OnBarcodeScanned. Initialise fills DataSources from the comma-separated
 * attribute. Scanning is turned on when the page is navigated to and off when it is left, so scans
 * only arrive while the page is shown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Controls
{
    [Expose(typeof(Control))]
    public class BarcodeScanner : Control
    {
        public BarcodeScanner(Manager manager, Core.IBarcode barcode) : base(manager)
        {
            Barcode = barcode;

            // With no scanner, no command is set and the control never receives scans.
            if (Barcode != null)
            {
                Barcode.BarcodeScannedCommand = new Core.DebounceRelayCommand<string>(OnBarcodeScanned);
            }
        }

        protected override void Initialise()
        {
            DataSources = Definition.AttributeValue("DataSource").CsvSplit().Select(d => PrefixDataSource(d)).ToArray();
        }

        Core.IBarcode Barcode { get; }

        public string[] DataSources { get; set; }

        async Task OnBarcodeScanned(string barcode)
        {
            // The script runs once per source, and each run sees every entry written so far. With
            // sources "A,B", the second run sees both A and B set.
            foreach (var source in DataSources)
            {
                Imdb[source] = barcode;
                // The sortable "s" format gives a UTC time such as yyyy-MM-ddTHH:mm:ss, stored
                // beside the value under ".ScanDateTime".
                Imdb[source + ".ScanDateTime"] = DateTime.UtcNow.ToString("s");
                var alerts = await MessageProcessor.MessageProcessorViewModel.ExecuteScriptAsync(Definition, "Script", Imdb, Prefix);
                if (alerts.Any())
                {
                    await Manager.DisplayAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, string.Join(Environment.NewLine, alerts));
                }

            }
        }
        public async override void OnNavigatedTo()
        {
            base.OnNavigatedTo();

            if (Barcode != null)
            {
                await Barcode.TryEnableScanningAsync();
            }
        }

        public override void OnNavigatedAway(bool isDisposing)
        {
            base.OnNavigatedAway(isDisposing);

            Barcode?.DisableScanning();
        }

    }
}
