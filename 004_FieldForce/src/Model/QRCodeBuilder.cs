using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using FieldForce.Core;

namespace FieldForce.Model
{
    /// <summary>
    /// The QRCode element of a QRViewer: the link its code carries (QRCodeManager.BuildQRCodeData),
    /// Protocol://Hostname/Path with one query value per Field child (Name, Value); with a PIN the
    /// fields, PIN and Message go encrypted. Every attribute may hold {fields} of the job.
    /// </summary>
    public class QRCodeBuilder
    {
        public QRCodeBuilder(XElement definition)
        {
            Protocol = definition.AttributeValue("Protocol", "https");
            Hostname = definition.AttributeValue("Hostname");
            Path = definition.AttributeValue("Path");
            PIN = definition.AttributeValue("PIN");
            Message = definition.AttributeValue("Message");
            Fields = definition.Elements("Field").Select(f => new KeyValuePair<string, string>(f.AttributeValue("Name"), f.AttributeValue("Value"))).ToArray();
        }

        public string Protocol { get; }
        public string Hostname { get; }
        public string Path { get; }
        public string PIN { get; }
        public string Message { get; }
        public KeyValuePair<string, string>[] Fields { get; }
    }
}
