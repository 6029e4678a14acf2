/*
 * Wraps a DocIO table, exposing its title, rows and owner, and lets callers clone it and insert,
 * add or remove rows given as TableRow wrappers. Rows passed in are unwrapped through Source, so
 * they must wrap DocIO rows.
 */
using Documentation.Wrappers;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;

namespace Documentation.Xamarin.Implementation
{
    public class Table : CompositeEntityBase, ITable
    {
        public ITable Clone()
        {
            return new Table(BaseTable.Clone());
        }

        public Table(WTable baseTable)
        {
            BaseTable = baseTable;
        }

        WTable BaseTable { get; }

        public override object Source { get { return BaseTable; } }

        public string Title
        {
            get { return BaseTable.Title; }
            set { BaseTable.Title = value; }
        }

        /// <summary>
        /// The id is a zero-based index into the row collection.
        /// </summary>
        public ITableRow RowById(int id)
        {
            return new TableRow(BaseTable.Rows[id]);
        }

        public ITableRow LastRow => new TableRow(BaseTable.LastRow);

        /// <summary>
        /// For a table with fewer than two rows, the wrapper holds null instead of a row.
        /// </summary>
        public ITableRow PenultimateRow => new TableRow(BaseTable.Rows.Count > 1 ? BaseTable.Rows[BaseTable.Rows.Count - 2] : null);

        public ITextBody OwnerTextBody => new TextBody(BaseTable.OwnerTextBody);

        public void InsertRow(int index, ITableRow tableRow)
        {
            BaseTable.Rows.Insert(index, tableRow.Source as WTableRow);
        }

        public void AddRow(ITableRow tableRow)
        {
            BaseTable.Rows.Add(tableRow.Source as WTableRow);
        }

        public void RemoveRow(ITableRow tableRow)
        {
            BaseTable.Rows.Remove(tableRow.Source as WTableRow);
        }
    }
}
