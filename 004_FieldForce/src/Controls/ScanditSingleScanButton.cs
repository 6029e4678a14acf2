using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Managers;

namespace FieldForce.Controls
{
    /// <summary>
    /// Scans one code with Scandit (as the ScanditSingleScan script action does): the code goes
    /// under DataSource and the element's ScanScript runs; a cancelled scan keeps the value and
    /// runs the CancelScript.
    /// </summary>
    [Expose(typeof(Control))]
    public class ScanditSingleScanButton : ScanButton
    {
        public ScanditSingleScanButton(Manager manager) : base(manager)
        {
        }

        public ICommand ScanBarcodeCommand => ScanCommand;

        protected override async Task ScanAsync()
        {
            var code = await ScanditManager.ScanSingleBarcodeAsync(MessageProcessorViewModel, ScanLabel, HideChrome);
            if (code.HasContent())
            {
                Imdb[PrefixDataSource(DataSource)] = code;
            }
            await RunScriptAsync(code.HasContent() ? "ScanScript" : "CancelScript", Prefix);
        }
    }
}
