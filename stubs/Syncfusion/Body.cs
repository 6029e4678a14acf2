// Stands in for the block entities of Syncfusion.DocIO.DLS (WSection, WTextBody, WTable,
// WTableRow, WTableCell): views of the body, tables, rows and cells of a WordprocessingML document.
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.DocIO.DLS
{
	/// <summary>
	/// The document's one section: its body (a document with several section breaks is read as one).
	/// </summary>
	public class WSection : CompositeEntity
	{
		internal WSection(Body body) : base(body)
		{
			Body = (WTextBody)For(body);
		}

		public WTextBody Body { get; }

		/// <summary>
		/// The tables directly in the body.
		/// </summary>
		public IEnumerable<WTable> Tables => Body.ChildItems().OfType<WTable>().ToList();

		internal override List<Entity> ChildItems() => new List<Entity> { Body };
	}

	/// <summary>
	/// Paragraphs and tables: the body of the document or of a table cell.
	/// </summary>
	public class WTextBody : CompositeEntity
	{
		internal WTextBody(OpenXmlCompositeElement element) : base(element)
		{
		}

		internal override List<Entity> ChildItems()
		{
			return Element.ChildElements.Where(e => e is Paragraph || e is Table).Select(For).ToList();
		}

		internal override void AppendChildren(IEnumerable<OpenXmlElement> elements)
		{
			var sectionProperties = Element.GetFirstChild<SectionProperties>();
			foreach (var element in elements)
			{
				if (sectionProperties != null)
					sectionProperties.InsertBeforeSelf(element);
				else
					Element.AppendChild(element);
			}
		}
	}

	public class WTableCell : WTextBody
	{
		internal WTableCell(TableCell cell) : base(cell)
		{
		}

		public CellFormat CellFormat => new CellFormat((TableCell)Element);
	}

	public class CellFormat
	{
		readonly TableCell _cell;

		internal CellFormat(TableCell cell)
		{
			_cell = cell;
		}

		/// <summary>
		/// The cell's shading; only set here.
		/// </summary>
		public Syncfusion.Drawing.Color BackColor
		{
			set
			{
				var properties = _cell.TableCellProperties ?? _cell.PrependChild(new TableCellProperties());
				properties.Shading = new Shading { Val = ShadingPatternValues.Clear, Color = "auto", Fill = value.ToHex() };
			}
		}
	}

	public class WTable : CompositeEntity
	{
		internal WTable(Table table) : base(table)
		{
		}

		Table Table => (Table)Element;

		/// <summary>
		/// The table's title (its alternative text title, w:tblCaption).
		/// </summary>
		public string Title
		{
			get => Table.GetFirstChild<TableProperties>()?.TableCaption?.Val?.Value;
			set
			{
				var properties = Table.GetFirstChild<TableProperties>() ?? Table.PrependChild(new TableProperties());
				properties.TableCaption = new TableCaption { Val = value ?? string.Empty };
			}
		}

		public WRowCollection Rows => new WRowCollection(this);

		public WTableRow LastRow => (WTableRow)ChildItems().LastOrDefault();

		public WTextBody OwnerTextBody => Owner as WTextBody;

		/// <summary>
		/// A copy of the table, in no body until it is inserted.
		/// </summary>
		public WTable Clone() => (WTable)For(Table.CloneNode(true));

		internal override List<Entity> ChildItems()
		{
			return Element.Elements<TableRow>().Select(For).ToList();
		}
	}

	public class WRowCollection
	{
		readonly WTable _table;

		internal WRowCollection(WTable table)
		{
			_table = table;
		}

		public int Count => _table.ChildItems().Count;

		public WTableRow this[int index] => (WTableRow)_table.ChildItems()[index];

		public void Insert(int index, WTableRow row) => _table.InsertChild(index, row);

		public void Add(WTableRow row) => _table.InsertChild(Count, row);

		public void Remove(WTableRow row) => _table.ChildEntities.Remove(row);
	}

	public class WTableRow : CompositeEntity
	{
		internal WTableRow(TableRow row) : base(row)
		{
		}

		public WTableRow Clone() => (WTableRow)For(Element.CloneNode(true));

		internal override List<Entity> ChildItems()
		{
			return Element.Elements<TableCell>().Select(For).ToList();
		}
	}
}
