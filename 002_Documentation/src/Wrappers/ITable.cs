/*
 * Table wrapper whose Title holds settings text. It clones itself, finds, inserts, adds and
 * removes rows, and exposes its last two rows.
 */
namespace Documentation.Wrappers
{
    public interface ITable : ICompositeEntity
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
