/*
 * Reads one document-template definition from an XML element. Attributes become settable
 * properties, with Docx as the default format and the caller's value as the default for
 * RequestFilename. Data items are nested inside a DataItems wrapper element.
 */
using System.Linq;
using System.Xml.Linq;
using FieldForce.Core;

namespace FieldForce.Model
{
    public class DocumentTemplate
    {
        public DocumentTemplate(XElement configuration, bool requestFilename)
        {
            Label = configuration.AttributeValue("Label");
            LocalisationId = configuration.AttributeValue("LocalisationId");
            Template = configuration.AttributeValue("Template");
            DocumentFormat = configuration.AttributeValue("DocumentFormat", DocumentFormat.Docx);
            // The constructor argument serves only as the fallback, so a RequestFilename attribute
            // on the element takes precedence.
            RequestFilename = configuration.AttributeValue("RequestFilename", requestFilename);
            DocumentContext = configuration.AttributeValue("DocumentContext");
            ConfirmationTemplate = configuration.Element("ConfirmationTemplate");
            // Unlike AttachmentMessage, items sit under a DataItems wrapper; when that element is
            // missing, ?. yields null and ?? substitutes an empty array.
            DataItems = configuration
                .Element("DataItems")?
                .Elements("DataItem")
                .Select(e => new DataItem(e))
                .ToArray() ?? new DataItem[0];
        }

        public string Label { get; set; }

        public string LocalisationId { get; set; }

        public string Template { get; set; }

        public DocumentFormat DocumentFormat { get; set; }

        public bool RequestFilename { get; set; }

        public string DocumentContext { get; set; }

        public DataItem[] DataItems { get; set; }

        public XElement ConfirmationTemplate { get; set; }
    }
}
