using System.Threading.Tasks;
using System.Xml.Linq;
using FieldForce.Core;

namespace FieldForce.EFolderActions
{
    /// <summary>
    /// Shows the job's files: the AttachmentsMessageProcessor of the action's Attachments element
    /// (an empty one, titled with the action's label, when there is none), e.g.
    /// <code>
    /// &lt;ShowAttachmentsAction Id="Files" Label="Files"&gt;
    ///   &lt;Attachments Label="Job files"&gt;
    ///     &lt;AttachmentMessage Label="Send to office" Form="FileReceived" /&gt;
    ///     &lt;GroupAttachmentMessage Label="Send all to office" Form="FilesReceived" /&gt;
    ///   &lt;/Attachments&gt;
    /// &lt;/ShowAttachmentsAction&gt;
    /// </code>
    /// </summary>
    [Expose(typeof(EFolderAction))]
    public class ShowAttachmentsAction : EFolderAction
    {
        public override Task ExecuteAsync()
        {
            return ShowAsync(Definition.Element("Attachments") ?? new XElement("Attachments", new XAttribute("Label", Label ?? string.Empty)));
        }
    }
}
