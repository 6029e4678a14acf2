/*
 * Contract for a table: it has a settable title, returns its last, next-to-last or id-selected
 * row, can be cloned, and inserts, appends or removes rows.
 */
namespace Documentation.Wrappers
{
    public interface ITable: ICompositeEntity
    {
        string Title { get; set; }

        ITableRow LastRow { get; }

        ITableRow PenultimateRow { get; }

        ITextBody OwnerTextBody { get; }

        ITable Clone();

        ITableRow RowById(int id);

        void InsertRow(int index, ITableRow tableRow);

        void AddRow(ITableRow tableRow);

        void RemoveRow(ITableRow tableRow);
    }
}
