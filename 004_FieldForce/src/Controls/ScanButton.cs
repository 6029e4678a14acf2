using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Model.Header;
using FieldForce.ViewModels;
using Xamarin.Forms;
using Layout = FieldForce.Model.Header.Layout;

namespace FieldForce.Controls
{
    /// <summary>
    /// Base of the buttons that open a camera scan (ScanditSingleScanButton, TextScanButton,
    /// LicenceScanButton). The button shows the element's Headers layout, else one made from its
    /// Label and Icon, in colours that by default swap the branding's item and highlight colours
    /// (InvertColor; colour attributes win). What is read goes under DataSource.
    /// </summary>
    public abstract class ScanButton : Control
    {
        protected ScanButton(Manager manager) : base(manager)
        {
            ScanCommand = new DebounceRelayCommand(async () =>
            {
                if (await Manager.CheckCameraPermissionsAsync())
                {
                    await ScanAsync();
                }
            });
        }

        /// <summary>
        /// Opens the scan, once the camera may be used.
        /// </summary>
        public ICommand ScanCommand { get; }

        protected abstract Task ScanAsync();

        public string DataSource { get; private set; }

        public bool HideChrome { get; private set; }

        public Layout Layout { get; private set; }

        public Color Background { get; private set; }

        public Color Foreground { get; private set; }

        public Color HighlightBackground { get; private set; }

        public Color HighlightForeground { get; private set; }

        /// <summary>
        /// The title of the scan page: the element's Label with the values merged in.
        /// </summary>
        protected string ScanLabel => Imdb.Merge(Prefix, Definition.AttributeValue("Label", "Scan"));

        protected MessageProcessorViewModel MessageProcessorViewModel => MessageProcessor.MessageProcessorViewModel;

        protected override void Initialise()
        {
            DataSource = Definition.AttributeValue("DataSource");
            HideChrome = Definition.AttributeValue("HideChrome", false);
            var invertColor = Definition.AttributeValue("InvertColor", true);
            var branding = Manager.Branding;
            Background = Definition.AttributeValue("Background").TryParseBrush() ?? (invertColor ? branding.HighlightBackground : branding.ItemBackground);
            Foreground = Definition.AttributeValue("Foreground").TryParseBrush() ?? (invertColor ? branding.HighlightForeground : branding.ItemForeground);
            HighlightBackground = Definition.AttributeValue("HighlightBackground").TryParseBrush() ?? (invertColor ? branding.ItemBackground : branding.HighlightBackground);
            HighlightForeground = Definition.AttributeValue("HighlightForeground").TryParseBrush() ?? (invertColor ? branding.ItemForeground : branding.HighlightForeground);
            var headers = Definition.Element("Headers");
            Layout = new Layout(MessageProcessorViewModel, m => ((MessageProcessorViewModel)m).CurrentLocalisation, Manager, MessageProcessorViewModel.Message, Imdb, null, Prefix, headers != null ? new LayoutDefinition(headers) : LayoutDefinition.CreateButton(Definition));
        }

        /// <summary>
        /// Runs the element's script of that name under prefix and shows the messages it gives; a
        /// failure is logged.
        /// </summary>
        protected async Task RunScriptAsync(string scriptName, string prefix)
        {
            try
            {
                string[] alerts;
                using (Manager.BeginBusy())
                {
                    alerts = await MessageProcessorViewModel.ExecuteScriptAsync(Definition, scriptName, Imdb, prefix);
                }
                if (alerts.Any())
                {
                    await Manager.DisplayAlertAsync(MessageProcessorViewModel.CurrentLocalisation, string.Join(Environment.NewLine, alerts));
                }
            }
            catch (Exception ex)
            {
                Manager.Log(ex);
            }
        }

        public override void Dispose()
        {
            Layout?.Dispose();
            base.Dispose();
        }
    }
}
