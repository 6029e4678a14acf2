/*
 * Pairs an AttachmentMessage with a set of iteration strings, holding no logic of its own.
 */
namespace FieldForce.Model
{
    public class GroupedAttachmentMessageItem
    {
        public string[] Iterations { get; set; }
        public AttachmentMessage AttachmentMessage { get; set; }
    }
}
