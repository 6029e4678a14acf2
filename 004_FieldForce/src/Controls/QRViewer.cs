/*
 * Shows a QR code whose text is built from the control definition and merged against Imdb under
 * the control's Prefix. Initialise reads the height, a plain Code attribute and an optional QRCode
 * element, and computes the text once straight away. The same UpdateQRCode method is also
 * registered through AttachDelay, and it uses the builder when the element exists and otherwise
 * merges Code alone. QRCode raises a change notification through SetProperty, so a view bound to
 * it can follow updates.
 */
using System.Linq;
using FieldForce.Core;
using FieldForce.Managers;
using FieldForce.Model;
using Xamarin.Forms;

namespace FieldForce.Controls
{
    [Expose(typeof(Control))]
    public class QRViewer : Control
    {
        private string _qrCode;

        public QRViewer(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            // Falls back to 300 when the definition has no Height attribute.
            Height = Definition.AttributeValue("Height", 300);
            Code = Definition.AttributeValue("Code");
            var builder = Definition.Element("QRCode");
            if (builder != null) Builder = new QRCodeBuilder(builder);

            // Computed here so that QRCode already holds a value right after Initialise.
            UpdateQRCode();

            AttachDelay(UpdateQRCode);
        }

        private void UpdateQRCode()
        {
            if (Builder != null)
            {
                var protocol = Imdb.Merge(Prefix, Builder.Protocol);
                var hostname = Imdb.Merge(Prefix, Builder.Hostname);
                var path = Imdb.Merge(Prefix, Builder.Path);
                var pin = Imdb.Merge(Prefix, Builder.PIN);
                var message = Imdb.Merge(Prefix, Builder.Message);
                // Both keys and values are merged, so two keys that merge to the same text make
                // ToDictionary throw.
                var fields = Builder.Fields.ToDictionary(f => Imdb.Merge(Prefix, f.Key), f => Imdb.Merge(Prefix, f.Value));

                QRCode = QRCodeManager.BuildQRCodeData(Manager, protocol, hostname, path, pin, message, fields);
            }
            else
                QRCode = Imdb.Merge(Prefix, Code);
        }

        public double Height { get; set; }

        public QRCodeBuilder Builder { get; set; }

        public string Code { get; set; }

        public string QRCode
        {
            get { return _qrCode; }
            set { SetProperty(ref _qrCode, value); }
        }
    }
}
