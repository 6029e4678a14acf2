/*
 * Scans a single barcode with the given label and chrome setting and stores the value under the
 * prefixed DataSource, which defaults to "Barcode". It then runs either the definition's
 * ScanScript or its CancelScript and returns that script's results.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Managers;
using FieldForce.Model;
using System;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class ScanditSingleScan : ScriptAction
    {
        public override void Initialise()
        {
            Label = Definition.AttributeValue("Label");
            HideChrome = Definition.AttributeValue("HideChrome", false);
            DataSource = Definition.AttributeValue("DataSource", "Barcode");
        }

        public string Label { get; set; }
        public bool HideChrome { get; set; }
        public string DataSource { get; set; }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            string label = imdb.Merge(prefix, Label);
            string value = await ScanditManager.ScanSingleBarcodeAsync(MessageProcessorViewModel, label, HideChrome);
            // The value is stored even when it is empty, which replaces any earlier barcode at
            // that key.
            imdb[BindableBase.PrefixDataSource(prefix, DataSource)] = value;
            // A value with content runs ScanScript. An empty value, such as after a cancelled
            // scan, runs CancelScript instead.
            return await MessageProcessorViewModel.ExecuteScriptAsync(Definition, value.HasContent() ? "ScanScript" : "CancelScript", imdb, prefix);
        }
    }
}
