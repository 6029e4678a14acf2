/*
 * Reads one attachment entry of a form action message from XML: its location, form, recipient and
 * whether it is a file or a folder.
 */
using FieldForce.Core;
using System.Xml.Linq;

namespace FieldForce.Model
{
    public class FormActionAttachment
    {
        public FormActionAttachment(XElement definition)
        {
            Location = definition.AttributeValue("Location");
            Form = definition.AttributeValue("Form");
            To = definition.AttributeValue("To");
            // An explicit AttachmentType attribute takes precedence. Without one, IsFolder="true"
            // gives Folder and anything else gives File.
            AttachmentType = definition.AttributeValue("AttachmentType", definition.AttributeValue("IsFolder", false) ? AttachmentType.Folder : AttachmentType.File);
        }

        public string Location { get; }
        public string Form { get; set; }
        public string To { get; set; }
        public AttachmentType AttachmentType { get; }
    }
}
