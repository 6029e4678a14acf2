/*
 * Builds a form action from an XML element, reading every setting once in the constructor into
 * read-only properties. The messages to send come from one of two places. A non-empty Form
 * attribute on the action describes exactly one message. Otherwise the Message elements give the
 * list, either wrapped in a Messages element or placed directly under the action. Label is the
 * only property that raises change notification, through SetProperty inherited from NotifyBase.
 */
using FieldForce.Core;
using System;
using System.Linq;
using System.Xml.Linq;

namespace FieldForce.Model
{
    public class FormAction : NotifyBase
    {
        public FormAction(XElement definition)
        {
            Definition = definition;
            Id = definition.AttributeValue("Id");
            Title = definition.AttributeValue("Title");
            LocalisationId = definition.AttributeValue("LocalisationId");
            Icon = definition.AttributeValue("Icon");
            // The WarningText attribute is read first, with the WarningMessage attribute's value
            // passed as its fallback argument.
            WarningMessage = definition.AttributeValue("WarningText", definition.AttributeValue("WarningMessage"));
            WarningScript = definition.AttributeValue("WarningScript");
            WarningLocalisationId = definition.AttributeValue("WarningLocalisationId");
            ConfirmationTemplate = definition.Element("ConfirmationTemplate");
            ShowConfirmationTemplateScript = definition.AttributeValue("ShowConfirmationTemplateScript");
            To = definition.AttributeValue("To");
            CompletionAction = definition.AttributeValue("CompletionAction", CompletionAction.CloseJob);
            // MarkAsProcessed="false" downgrades the action only when it resolved to CloseJob,
            // including by default. For example, no CompletionAction attribute plus
            // MarkAsProcessed="false" gives Save, while an explicitly different CompletionAction
            // is kept as is.
            if(CompletionAction == CompletionAction.CloseJob && !definition.AttributeValue("MarkAsProcessed", true))
            {
                CompletionAction = CompletionAction.Save;
            }
            ChangeForm = definition.AttributeValue("ChangeForm");
            ChangeFormConfigurationPackage = definition.AttributeValue("ChangeFormConfigurationPackage");
            CreateForm = definition.AttributeValue("CreateForm");
            CreateFormConfigurationPackage = definition.AttributeValue("CreateFormConfigurationPackage");
            var form = definition.AttributeValue("Form");
            // A non-empty Form attribute selects the single-message shape, and any Message
            // elements are then ignored.
            if(!string.IsNullOrEmpty(form))
            {
                // Single message
                Messages = new FormActionMessage[]
                {
                new FormActionMessage
                {
                    // In the single-message shape, SendAll is fixed to true and To is copied from
                    // the action itself. Each direct Attachments element becomes one attachment,
                    // and DataItems keeps the empty array set by the message constructor.
                    Form = form,
                    SendAll = true,
                    Attachments = definition.Elements("Attachments").Select(a => new FormActionAttachment(a)).ToArray(),
                    ArchiveForm = definition.AttributeValue("ArchiveForm"),
                    To = To,
                    GroupAttachments = definition.AttributeValue("GroupAttachments", false)
                }
                };
            }
            else
            {
                // If a Messages element exists, only its Message children are used, even when it
                // has none. Otherwise the direct Message children are used. Each message's
                // attachments come from Attachment children of an Attachments element, and IfEmpty
                // is given the direct Attachments elements as the alternative.
                Messages = (definition.Element("Messages")?.Elements("Message") ?? definition.Elements("Message")).Select(m => new FormActionMessage
                {
                    Form = m.AttributeValue("Form"),
                    SendAll = m.AttributeValue("SendAll", true),
                    Attachments = (m.Element("Attachments")?.Elements("Attachment") ?? new XElement[0]).IfEmpty(() => m.Elements("Attachments")).Select(a => new FormActionAttachment(a)).ToArray(),
                    DataItems = (m.Element("DataItems")?.Elements("DataItem") ?? m.Elements("DataItem")).Select(i => new FormActionDataItem(i)).ToArray(),
                    To = m.AttributeValue("To"),
                    GroupAttachments = m.AttributeValue("GroupAttachments", false),
                    DocumentTemplateName = m.AttributeValue("DocumentTemplateName"),
                    DocumentPassword = m.AttributeValue("DocumentPassword"),
                    DocumentFormat = m.AttributeValue("DocumentFormat", DocumentFormat.Docx),
                    DocumentContext = m.AttributeValue("DocumentContext"),
                    ArchiveForm = m.AttributeValue("ArchiveForm"),
                    ListFiles = m.AttributeValue("ListFiles", false),
                    MergeField = m.AttributeValue("MergeField")
                }).ToArray();
            }
            // Action-level data items follow the same wrapper-or-direct rule and are kept separate
            // from each message's own DataItems.
            DataItems = (definition.Element("DataItems")?.Elements("DataItem") ?? definition.Elements("DataItem")).Select(i => new FormActionDataItem(i)).ToArray();

            // The action is shown by default unless the attribute says otherwise.
            ShowFormAction = definition.AttributeValue("ShowFormAction", true);
            ShowFormActionScript = definition.AttributeValue("ShowFormActionScript");
        }
        public XElement Definition { get; set; }

        string _label;
        /// <summary>
        /// The constructor never sets Label, so it stays null until a caller assigns it.
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { SetProperty(ref _label, value); }
        }
        /// <summary>
        /// Unlike the other parsed values, LocalisationId has a setter and can be replaced after
        /// construction.
        /// </summary>
        public string LocalisationId { get; set; }
        public string Id { get; }
        public string Title { get; }
        public string Icon { get; }
        public string WarningMessage { get; }
        public string WarningScript { get; }
        public string ShowConfirmationTemplateScript { get; }
        public XElement ConfirmationTemplate { get; }
        public string To { get; }
        public CompletionAction CompletionAction { get; }
        public string ChangeForm { get; }
        public string ChangeFormConfigurationPackage { get; }
        public string CreateForm { get; }
        public string CreateFormConfigurationPackage { get; }
        public FormActionMessage[] Messages { get; }
        public FormActionDataItem[] DataItems { get; }
        public bool ShowFormAction { get; }
        public string ShowFormActionScript { get; }
        public string WarningLocalisationId { get; }
    }
}
