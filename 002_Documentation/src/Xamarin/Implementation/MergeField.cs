/*
 * Wraps a DocIO merge field and formats either the text shown for it or the table cell that holds
 * it. Colours are taken as strings and parsed by ColorParser.
 */
using Documentation.Wrappers;
using Syncfusion.DocIO.DLS;

namespace Documentation.Xamarin.Implementation
{
    public class MergeField : IMergeField
    {
        public MergeField(WMergeField baseMergeField)
        {
            BaseMergeField = baseMergeField;
        }

        WMergeField BaseMergeField { get; }

        public object Source { get { return BaseMergeField; } }

        public string FieldName
        { 
            get { return BaseMergeField.FieldName; }
            set { BaseMergeField.FieldName = value; }
        }

        public IParagraph OwnerParagraph => new Paragraph(BaseMergeField.OwnerParagraph);

        public void SetForeground(string foreground)
        {
            // The text range two siblings after the field is the one formatted. If either sibling
            // is missing or the second is not a text range, the call does nothing. The italic and
            // bold setters below use the same lookup.
            var following = BaseMergeField.NextSibling?.NextSibling as WTextRange;

            if (following != null)
            {
                following.CharacterFormat.TextColor = ColorParser.Parse(foreground).ToSyncfusion();
            }
        }

        public void SetItalic(bool isItalic)
        {
            var following = BaseMergeField.NextSibling?.NextSibling as WTextRange;

            if (following != null)
            {
                following.CharacterFormat.Italic = isItalic;
            }
        }

        public void SetBold(bool isBold)
        {
            var following = BaseMergeField.NextSibling?.NextSibling as WTextRange;

            if (following != null)
            {
                following.CharacterFormat.Bold = isBold;
            }
        }

        public void SetCellBackground(string background)
        {
            // Does nothing when the field is not inside a table cell.
            var tableCell = BaseMergeField.FindOwner<WTableCell>();
            if (tableCell != null)
            {
                tableCell.CellFormat.BackColor = ColorParser.Parse(background).ToSyncfusion();
            }
        }

        public void SetCellForeground(string foreground)
        {
            // Colours every text range in the owning cell, not only the field's result, so other
            // text sharing the cell changes too.
            var color = ColorParser.Parse(foreground).ToSyncfusion();
            var tableCell = BaseMergeField.FindOwner<WTableCell>();

            if (tableCell != null)
            {
                foreach (var ranges in tableCell.FindChildren<WTextRange>())
                {
                    ranges.CharacterFormat.TextColor = color;
                }
            }
        }
    }
}
