/*
 * Pairs an attachment message with an iteration string.
 */
namespace FieldForce.Model
{
    public class AttachmentMessageItem
    {
        public string Iteration { get; set; }

        public AttachmentMessage AttachmentMessage { get; set; }

        public AttachmentMessageItem()
        {
        }
    }
}
