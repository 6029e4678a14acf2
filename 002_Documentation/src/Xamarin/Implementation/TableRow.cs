/*
 * Wraps a DocIO table row so it can be searched like other composites and cloned, giving a copy
 * that Table.InsertRow or AddRow can place.
 */
using Documentation.Wrappers;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;

namespace Documentation.Xamarin.Implementation
{
    public class TableRow : CompositeEntityBase, ITableRow
    {
		public ITableRow Clone()
		{
			return new TableRow(BaseTableRow.Clone());
		}

        public TableRow(WTableRow baseTableRow)
        {
            BaseTableRow = baseTableRow;
        }

        WTableRow BaseTableRow { get; }

        public override object Source { get { return BaseTableRow; } }
    }
}
