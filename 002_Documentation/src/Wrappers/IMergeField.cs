/*
 * Merge field wrapper whose FieldName holds settings text. It exposes its owning paragraph and
 * setters for text and cell colour and style.
 */
namespace Documentation.Wrappers
{
    public interface IMergeField : IEntity
    {
        string FieldName { get; set; }

        IParagraph OwnerParagraph { get; }

        void SetForeground(string foreground);

        void SetItalic(bool isItalic);

        void SetBold(bool isBold);

        void SetCellBackground(string background);

        void SetCellForeground(string foreground);
    }
}
