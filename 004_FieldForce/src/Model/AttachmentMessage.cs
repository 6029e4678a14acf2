/*
 * Reads one attachment-message definition from an XML element into settable properties. Label,
 * Form and ConfirmationMessage are attributes, MarkAsSent defaults to false, and the raw element
 * is kept in Configuration. Each direct child DataItem element becomes a DataItem.
 */
using System.Linq;
using System.Xml.Linq;
using FieldForce.Core;

namespace FieldForce.Model
{
    public class AttachmentMessage
    {
        /// <summary>
        /// Leaves every property null or false, for callers that fill the object by hand.
        /// </summary>
        public AttachmentMessage()
        {
        }

        public AttachmentMessage(XElement configuration)
        {
            Label = configuration.AttributeValue("Label");
            Form = configuration.AttributeValue("Form");
            Configuration = configuration;
            ConfirmationMessage = configuration.AttributeValue("ConfirmationMessage");
            MarkAsSent = configuration.AttributeValue("MarkAsSent", false);

            ConfirmationTemplate = configuration.Element("ConfirmationTemplate");
            // Only direct DataItem children are read, and no wrapper element is expected; with
            // none present this yields an empty array rather than null.
            DataItems = configuration
                .Elements("DataItem")
                .Select(di => new DataItem(di))
                .ToArray();
        }

        public string Label { get; set; }

        public string Form { get; set; }

        public string ConfirmationMessage { get; set; }

        public bool MarkAsSent { get; set; }

        public XElement Configuration { get; set; }

        public XElement ConfirmationTemplate { get; set; }

        public DataItem[] DataItems { get; set; }
    }
}
