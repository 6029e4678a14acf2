/*
 * Starts a camera scan from a button and stores the result in the Imdb in the way ScanMode
 * selects. ScanBarcodeAsync checks camera permission, picks ZXing or Scandit from the
 * "BarcodeScanProvider" configuration value, and passes the scanned text to OnBarcodeScannedAsync.
 * That method does one of three things: it writes a single data source, appends a new item to an
 * item list, or reads the barcode as a URI whose query fields, which may be encrypted and guarded
 * by a PIN, are copied into the Imdb. Each path then runs the control's "Script" and shows any
 * alerts. Initialise must run first, because it reads the attributes these modes use and builds
 * the header Layout that Dispose releases.
 */
using FieldForce;
using FieldForce.Core;
using FieldForce.Managers;
using FieldForce.Model;
using FieldForce.Model.Header;
using FieldForce.ViewModels;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Web;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Mobile;


namespace FieldForce.Controls
{
    [Expose(typeof(Control))]
    public class BarcodeScannerButton : Control
    {
        LayoutDefinition _headerLayout;
        Model.Header.Layout _layout;

        protected BarcodeScannerButton(Manager manager) : base(manager)
        {
            ScanBarcodeCommand = new DebounceRelayCommand(ScanBarcodeAsync);
        }

        public System.Windows.Input.ICommand ScanBarcodeCommand { get; }

        async Task ScanBarcodeAsync()
        {
            // Without camera permission the scan just stops, with no alert from this method.
            if (!(await Manager.CheckCameraPermissionsAsync()))
            {
                return;
            }

            // When the configuration value is absent, the provider defaults to "ZXing".
            var barcodeScanProvider = Manager.FetchConfigurationValue("BarcodeScanProvider", "ZXing");

            switch (barcodeScanProvider)
            {
                case "ZXing":
                    // ZXing shows its own scan page and calls OnBarcodeScannedAsync itself, so
                    // nothing else happens here.
                    await MessageProcessor.MessageProcessorViewModel.NavigateBarcodeScanAsync(Definition.AttributeValue("Label", "Scan Barcode"), HideChrome, OnBarcodeScannedAsync);
                    break;
                case "Scandit":
                    var code = await ScanditManager.ScanSingleBarcodeAsync(MessageProcessor.MessageProcessorViewModel, Definition.AttributeValue("Label", "Scan Barcode"), HideChrome);
                    // Scandit returns the code directly. An empty result, such as a cancelled
                    // scan, is ignored.
                    if (code.HasContent())
                    {
                        await OnBarcodeScannedAsync(code);
                    }
                    break;
                // Any other provider name is reported in an alert that names it.
                default:
                    await Manager.DisplayAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, $"Invalid BarcodeScanProvider {barcodeScanProvider}");
                    break;
            }
        }

        async Task OnBarcodeScannedAsync(string barcode)
        {
            // Any exception in the three modes is logged and replaced by one generic alert. This
            // includes a barcode that is not a URI, bad base64 and missing fields.
            try
            {
                switch (ScanMode)
                {
                    case ScanMode.DataSource:
                        // In DataSource mode the barcode goes to the prefixed DataSource, and the
                        // script runs with the control's own Prefix.
                        Imdb[PrefixDataSource(DataSource)] = barcode;
                        using (Manager.BeginBusy())
                        {
                            var alerts = await MessageProcessor.MessageProcessorViewModel.ExecuteScriptAsync(Definition, "Script", Imdb, Prefix);

                            if (alerts.Any())
                            {
                                await Manager.DisplayAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, string.Join(Environment.NewLine, alerts));
                            }

                        }
                        break;
                    case ScanMode.Items:
                        // ListItems holds the comma-separated keys of the list. For example, if it
                        // holds "1,2" and the next index is "3", the barcode goes to
                        // Items.3.<DataSource> and ListItems becomes "1,2,3".
                        var items = Imdb[PrefixDataSource(this.ItemsDataSource + ".ListItems")].CsvSplit().ToList();
                        var index = items.GetNextIndex(IndexType);
                        items.Add(index);
                        Imdb[PrefixDataSource(this.ItemsDataSource + "." + index + "." + DataSource)] = barcode;
                        Imdb[PrefixDataSource(this.ItemsDataSource + ".ListItems")] = string.Join(",", items);
                        using (Manager.BeginBusy())
                        {
                            // The script's prefix is the new item's path, so the script's field
                            // names resolve inside that item.
                            var alerts = await MessageProcessor.MessageProcessorViewModel.ExecuteScriptAsync(Definition, "Script", Imdb, PrefixDataSource(this.ItemsDataSource + "." + index + "."));
                            if (alerts.Any())
                            {
                                await Manager.DisplayAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, string.Join(Environment.NewLine, alerts));
                            }
                        }
                        break;
                    case ScanMode.Import:
                        // Import mode requires an absolute URI here; the Uri constructor throws
                        // otherwise, and the catch below handles it.
                        var uri = new Uri(barcode);
                        NameValueCollection queryString = HttpUtility.ParseQueryString(uri.Query);
                        // NameValueCollection joins repeated query keys into one comma-separated
                        // value, so each key appears once in the dictionary.
                        Dictionary<string, string> pairs = queryString.Cast<string>().ToDictionary(k => k, k => queryString[k]);
                        if (pairs.TryGetValue("Encrypted", false))
                        {
                            var data = pairs.TryGetValue("Data");
                            // The "Data" field is base64. It is decrypted by Manager, read as
                            // UTF-8, then split into its own &-separated name=value pairs, and
                            // each side is URL-decoded.
                            var decrypted = Encoding.UTF8.GetString(Manager.Decrypt(Convert.FromBase64String(data)));
                            var fields = decrypted.Split(new[] { "&" }, StringSplitOptions.RemoveEmptyEntries).ToDictionary(s => HttpUtility.UrlDecode(s.SubstringBefore("=")), s => HttpUtility.UrlDecode(s.SubstringAfter("=")));
                            // The "_P" and "_M" fields must be present, or the lookups throw into
                            // the catch. They go to the PIN page and are removed so they are never
                            // written to the Imdb.
                            var requiresPIN = fields["_P"];
                            var message = fields["_M"];
                            fields.Remove("_P");
                            fields.Remove("_M");

                            // The PIN page completes pinTask. The wait happens on a background
                            // task, so this method returns right after navigation, and the fields
                            // are written later on the main thread only if the PIN is confirmed.
                            var pinTask = new TaskCompletionSource<bool>();
                            await MessageProcessor.MessageProcessorViewModel.NavigatePINEntryAsync(Definition.AttributeValue("Label", "Scan Barcode"), HideChrome, requiresPIN, message, pinTask);

                            _ = Task.Run(async () =>
                           {
                               var confirmed = await pinTask.Task;
                               await Manager.BeginInvokeOnMainThreadAsync(async () =>
                              {
                                  if (confirmed)
                                  {
                                      foreach (var kvp in fields)
                                      {
                                          // Each field is stored under ResultPrefix plus its key.
                                          // For example, ResultPrefix "Job." and key "Ref" give
                                          // "Job.Ref".
                                          Imdb[PrefixDataSource(this.ResultPrefix + kvp.Key) ?? ""] = kvp.Value;
                                      }
                                      using (Manager.BeginBusy())
                                      {
                                          var alerts = await MessageProcessor.MessageProcessorViewModel.ExecuteScriptAsync(Definition, "Script", Imdb, PrefixDataSource(ResultPrefix));

                                          if (alerts.Any())
                                          {
                                              await Manager.DisplayAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, string.Join(Environment.NewLine, alerts));
                                              // This return only leaves the main-thread lambda.
                                              return;
                                          }
                                      }
                                  }
                              });
                           });
                        }
                        else
                        {
                            // Unencrypted query pairs are copied as they are, with the same
                            // ResultPrefix naming as the decrypted path.
                            foreach (var kvp in pairs)
                            {
                                Imdb[PrefixDataSource(this.ResultPrefix + kvp.Key) ?? ""] = kvp.Value;
                            }
                            using (Manager.BeginBusy())
                            {
                                var alerts = await MessageProcessor.MessageProcessorViewModel.ExecuteScriptAsync(Definition, "Script", Imdb, PrefixDataSource(ResultPrefix));

                                if (alerts.Any())
                                {
                                    await Manager.DisplayAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, string.Join(Environment.NewLine, alerts));
                                    return;
                                }
                            }
                        }

                        break;
                }
            }
            catch (Exception e)
            {
                Manager.Log(e);
                await Manager.DisplayAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Failed to scan barcode");
            }
        }

        public string DataSource { get; set; }
        public string ItemsDataSource { get; set; }
        public IndexType IndexType { get; set; }
        public ScanMode ScanMode { get; set; }
        public bool InvertColor { get; set; }
        public Xamarin.Forms.Color Background { get; set; }
        public Xamarin.Forms.Color Foreground { get; set; }
        public Xamarin.Forms.Color HighlightBackground { get; set; }
        public Xamarin.Forms.Color HighlightForeground { get; set; }
        public Boolean HideChrome { get; set; }
        public string ResultPrefix { get; set; }

        protected override void Initialise()
        {
            DataSource = Definition.AttributeValue("DataSource");
            ItemsDataSource = Definition.AttributeValue("ItemsDataSource");
            // IndexType defaults to Identity and ScanMode defaults to DataSource when the
            // attributes are absent.
            IndexType = Definition.AttributeValue<IndexType>("IndexType", IndexType.Identity);
            ScanMode = Definition.AttributeValue<ScanMode>("ScanMode", ScanMode.DataSource);
            HideChrome = Definition.AttributeValue("HideChrome", false);
            ResultPrefix = Definition.AttributeValue("ResultPrefix");

            // InvertColor defaults to true. It swaps branding roles: normal colours take the
            // highlight colours and highlight colours take the item colours. Any colour attribute
            // that parses overrides both choices.
            InvertColor = Definition.AttributeValue("InvertColor", true);

            Background = Definition.AttributeValue("Background").TryParseBrush() ?? (InvertColor ? Manager.Branding.HighlightBackground : Manager.Branding.ItemBackground);
            Foreground = Definition.AttributeValue("Foreground").TryParseBrush() ?? (InvertColor ? Manager.Branding.HighlightForeground : Manager.Branding.ItemForeground);
            HighlightBackground = Definition.AttributeValue("HighlightBackground").TryParseBrush() ?? (InvertColor ? Manager.Branding.ItemBackground : Manager.Branding.HighlightBackground);
            HighlightForeground = Definition.AttributeValue("HighlightForeground").TryParseBrush() ?? (InvertColor ? Manager.Branding.ItemForeground : Manager.Branding.HighlightForeground);

            // A "Headers" child element defines a custom header layout; without one, a button
            // layout is built from the control's own definition.
            var headers = Definition.Element("Headers");
            if (headers != null)
            {
                HeaderLayout = new LayoutDefinition(headers);
            }
            else
            {
                HeaderLayout = LayoutDefinition.CreateButton(Definition);
            }

            // The header Layout shares this control's Imdb and Prefix, so header text can show the
            // same values the scan writes.
            Layout = new Model.Header.Layout(MessageProcessor.MessageProcessorViewModel, m => m.Cast<MessageProcessorViewModel>().CurrentLocalisation, Manager, MessageProcessor.MessageProcessorViewModel.Message, Imdb, null, Prefix, HeaderLayout);
        }

        public override void Dispose()
        {
            // The Layout is disposed before the base control.
            Layout.Dispose();
            base.Dispose();
        }

        public LayoutDefinition HeaderLayout
        {
            get { return _headerLayout; }
            set { SetProperty(ref _headerLayout, value); }
        }

        public Model.Header.Layout Layout
        {
            get { return _layout; }
            set { SetProperty(ref _layout, value); }
        }
    }
}
