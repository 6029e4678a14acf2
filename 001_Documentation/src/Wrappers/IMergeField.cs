/*
 * Contract for a named merge field that knows its owning paragraph, with string-based setters for
 * text color, italic, bold and table cell colors.
 */
namespace Documentation.Wrappers
{
    public interface IMergeField: IEntity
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
