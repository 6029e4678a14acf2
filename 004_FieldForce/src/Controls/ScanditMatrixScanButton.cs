/*
 * Runs a Scandit matrix scan after a camera permission check and builds a per-barcode overlay
 * through the FetchLayout callback. For each barcode, FetchLayout looks up the ItemsDataSource
 * list item whose DataSource field equals that barcode. If none matches and AllowAdd is set, it
 * appends a new item. It then fills a cached OverlayLayout from the first BarcodeLayout whose Test
 * passes. AddScript and ScanScript run later on the main thread, and the overlay is rebuilt once
 * they finish. Initialise must run before scanning, because it sets the data source names and the
 * BarcodeLayouts array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.Managers;
using FieldForce.Model;
using FieldForce.Model.Header;
using FieldForce.Validation;
using FieldForce.ViewModels;
using Xamarin.Forms;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.Controls
{
    [Expose(typeof(Control))]
    public class ScanditMatrixScanButton : Control
    {
        private LayoutDefinition _headerLayout;
        private Layout _layout;

        public ScanditMatrixScanButton(Manager manager) : base(manager)
        {
            // Keyed by barcode text, so each barcode keeps one OverlayLayout, and
            // UpdateOverlayLayout changes that object in place.
            BarcodeCache = new Dictionary<string, OverlayLayout>();

            ScanBarcodeCommand = new DebounceRelayCommand(ScanBarcodeAsync);
        }

        public ICommand ScanBarcodeCommand { get; }

        private async Task ScanBarcodeAsync()
        {
            // Scanning is abandoned without a message when the permission check returns false.
            if (!await Manager.CheckCameraPermissionsAsync())
                return;

            var formattedLabel = Imdb.Merge(Prefix, Label);

            await ScanditManager.ScanMatrixBarcodeAsync(MessageProcessor.MessageProcessorViewModel, formattedLabel, HideChrome, FetchLayout);
        }

        private OverlayLayout FetchLayout(string barcode)
        {
            OverlayLayout overlayLayout;
            var             added = false;
            // A new overlay is cached before any lookup, so a barcode that is neither found nor
            // added still gets an empty overlay.
            if (!BarcodeCache.TryGetValue(barcode, out overlayLayout))
            {
                overlayLayout             = new OverlayLayout();
                BarcodeCache[barcode] = overlayLayout;
            }

            // Example: with ItemsDataSource "Order.Lines", ListItems "1,2" and DataSource "Code",
            // the lookup compares Imdb["Order.Lines.1.Code"] and then Imdb["Order.Lines.2.Code"]
            // with the barcode. A match on 2 gives the prefix "Order.Lines.2.".
            var items  = Imdb[ItemsDataSource + ".ListItems"].CsvSplit();
            var prefix = items.Where(i => Imdb[ItemsDataSource + "." + i + "." + DataSource] == barcode).Select(i => ItemsDataSource + "." + i + ".").FirstOrDefault();
            // With no match and AllowAdd off, no scripts run and the overlay is returned
            // unchanged.
            if (prefix == null && !AllowAdd)
                return overlayLayout;
            if (prefix == null)
            {
                // Not present: add a new item
                added = true;
                var incrementItems = items.ToList();
                var index         = incrementItems.GetNextIndex(IndexType);
                incrementItems.Add(index);

                // The new index is added to ListItems first, and only then is the barcode stored
                // under the new item's prefix.
                Imdb[ItemsDataSource + ".ListItems"] = incrementItems.Join();
                prefix                               = ItemsDataSource + "." + index + ".";
                Imdb[prefix + DataSource]            = barcode;
            }

            // This call is not awaited, so FetchLayout returns before the scripts run. The second
            // UpdateOverlayLayout inside it applies any changes the scripts made.
            Device.InvokeOnMainThreadAsync(async () =>
            {
                if (added)
                    await MessageProcessor.MessageProcessorViewModel.ExecuteScriptAsync(Definition, "AddScript", Imdb, prefix);
                await MessageProcessor.MessageProcessorViewModel.ExecuteScriptAsync(Definition, "ScanScript", Imdb, prefix);

                UpdateOverlayLayout(overlayLayout, prefix);
            });

            // Fills the overlay straight away so the returned object already has a size and
            // layout.
            UpdateOverlayLayout(overlayLayout, prefix);

            return overlayLayout;
        }

        private void UpdateOverlayLayout(OverlayLayout overlayLayout, string prefix)
        {
            // The first BarcodeLayout whose Test passes for this item wins, so their order in the
            // definition matters. If none passes, the overlay keeps its earlier values.
            var overlay = BarcodeLayouts.FirstOrDefault(t => ScriptAction.ExpressionSimpleTest(Imdb, prefix, t.Test));
            if (overlay != null)
            {
                overlayLayout.Width                   = overlay.Width;
                overlayLayout.Height                  = overlay.Height;
                overlayLayout.BarcodeBackground       = overlay.BarcodeBackground;
                overlayLayout.BarcodeBorder           = overlay.BarcodeBorder;
                overlayLayout.BarcodeBorderThickness  = overlay.BarcodeBorderThickness;

                // Each update builds a new Layout, so the old one is disposed first.
                overlayLayout.Layout?.Dispose();
                overlayLayout.Layout = new Layout(MessageProcessor.MessageProcessorViewModel, m => ((MessageProcessorViewModel)m).CurrentLocalisation, Manager, MessageProcessor.MessageProcessorViewModel.Message, Imdb, null, prefix, overlay.LayoutDefinition, MessageProcessor);
                // Notify is called only after every field has been set.
                overlayLayout.Notify();
            }
        }

        private Dictionary<string, OverlayLayout> BarcodeCache { get; }
        public string ItemsDataSource { get; set; }
        public bool AllowAdd { get; set; }
        public string DataSource { get; set; }
        public string Label { get; set; }
        public IndexType IndexType { get; set; }
        public bool InvertColor { get; set; }
        public Color Background { get; set; }
        public Color Foreground { get; set; }
        public Color HighlightBackground { get; set; }
        public Color HighlightForeground { get; set; }
        public bool HideChrome { get; set; }
        public bool AutoLaunch { get; set; }

        protected override void Initialise()
        {
            DataSource = Definition.AttributeValue("DataSource");
            HideChrome = Definition.AttributeValue("HideChrome", false);
            Label = Definition.AttributeValue("Label", "Scan");
            // Stored with the control prefix applied, because FetchLayout appends ".ListItems" and
            // item ids to it.
            ItemsDataSource = PrefixDataSource(Definition.AttributeValue("ItemsDataSource"));
            AllowAdd = Definition.AttributeValue("AllowAdd", true);
            IndexType = Definition.AttributeValue("IndexType", IndexType.Identity);
            AutoLaunch = Definition.AttributeValue("AutoLaunch", false);
            // InvertColor defaults to true, which swaps the branding pairs. With no colour
            // attributes, Background becomes Branding.HighlightBackground and HighlightBackground
            // becomes Branding.ItemBackground.
            InvertColor = Definition.AttributeValue("InvertColor", true);
            Background = Definition.AttributeValue("Background")?.TryParseBrush() ??
                         (InvertColor ? Manager.Branding.HighlightBackground : Manager.Branding.ItemBackground);
            Foreground = Definition.AttributeValue("Foreground")?.TryParseBrush() ??
                         (InvertColor ? Manager.Branding.HighlightForeground : Manager.Branding.ItemForeground);
            HighlightBackground = Definition.AttributeValue("HighlightBackground")?.TryParseBrush() ??
                                  (InvertColor ? Manager.Branding.ItemBackground : Manager.Branding.HighlightBackground);
            HighlightForeground = Definition.AttributeValue("HighlightForeground")?.TryParseBrush() ??
                                  (InvertColor ? Manager.Branding.ItemForeground : Manager.Branding.HighlightForeground);

            var layouts = Definition.Element("BarcodeLayouts");

            // Without a BarcodeLayouts element this is an empty array, so no overlay ever gets a
            // size or layout.
            BarcodeLayouts = layouts?.Elements("BarcodeLayout").Select(l => new OverlayLayoutDefinition
            {
                Test = l.AttributeValue("Test"),
                LayoutDefinition = new LayoutDefinition(l, true, 20),
                Width = l.AttributeValue("Width", 300),
                Height = l.AttributeValue("Height", 100),
                BarcodeBackground = l.AttributeValue("BarcodeBackground", Color.White.WithOpacity(0.3)),
                BarcodeBorder = l.AttributeValue("BarcodeBorder", Color.White),
                BarcodeBorderThickness = l.AttributeValue("BarcodeBorderThickness", 2F)
            }).ToArray() ?? new OverlayLayoutDefinition[0];

            // An explicit Headers element takes precedence; otherwise the header layout is created
            // from the control definition itself.
            var header = Definition.Element("Headers");
            if (header != null)
                HeaderLayout = new LayoutDefinition(header, false, 20);
            else
                HeaderLayout = LayoutDefinition.CreateButton(Definition);
            
            // The header layout is built with the control's own Prefix rather than an item prefix,
            // and Dispose releases it.
            Layout = new Layout(MessageProcessor.MessageProcessorViewModel, m => ((MessageProcessorViewModel)m).CurrentLocalisation, Manager, MessageProcessor.MessageProcessorViewModel.Message, Imdb, null, Prefix, HeaderLayout);
        }

        public override void Dispose()
        {
            // Only the header Layout is disposed here; cached overlay layouts are not.
            Layout.Dispose();
            base.Dispose();
        }

        public LayoutDefinition HeaderLayout
        {
            get { return _headerLayout; }
            set { SetProperty(ref _headerLayout, value); }
        }

        public OverlayLayoutDefinition[] BarcodeLayouts { get; set; }

        public Layout Layout 
        {
            get { return _layout; }
            set { SetProperty(ref _layout, value); }
        }
    }
}
