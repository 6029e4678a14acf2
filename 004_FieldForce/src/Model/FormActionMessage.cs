/*
 * Holds the settings of one message a form action sends: recipient, form, attachments, data items
 * and document generation options. FormAction fills it through an object initializer.
 */
using FieldForce.Core;

namespace FieldForce.Model
{
    public class FormActionMessage
    {
        /// <summary>
        /// Both arrays start empty, so messages built without them still hold an array rather than
        /// null. DocumentFormat is not set here, so the single-message shape in FormAction leaves
        /// it at the enum's default rather than the Docx fallback used for Message elements.
        /// </summary>
        public FormActionMessage()
        {
            Attachments = new FormActionAttachment[0];
            DataItems = new FormActionDataItem[0];
        }
        public string To { get; set; }
        public string Form { get; set; }
        public bool SendAll { get; set; }
        public string ArchiveForm { get; set; }
        public bool GroupAttachments { get; set; }
        public string DocumentTemplateName { get; set; }
        public string DocumentPassword { get; set; }
        public DocumentFormat DocumentFormat { get; set; }
        public string DocumentContext { get; set; }
        public FormActionDataItem[] DataItems { get; set; }
        public FormActionAttachment[] Attachments { get; set; }
        public bool ListFiles { get; set; }
        public string MergeField { get; set; }
    }
}
