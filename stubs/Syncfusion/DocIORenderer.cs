// Stands in for Syncfusion.DocIORenderer.DocIORenderer and Syncfusion.Pdf.PdfDocument: Word's page
// layout is not to be had here, so the PDF is a plain rendering of the document's text (paragraphs
// in order, a table's cells side by side in a line per row, check boxes as [x] or [ ]) on A4 pages,
// written with PdfSharpCore.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using Syncfusion.DocIO.DLS;

namespace Syncfusion.DocIORenderer
{
	public class DocIORenderer : IDisposable
	{
		public Syncfusion.Pdf.PdfDocument ConvertToPDF(WordDocument document)
		{
			var lines = new List<string>();
			foreach (var block in document.MainPart.Document.Body.ChildElements)
			{
				if (block is Paragraph paragraph)
					lines.Add(TextOf(paragraph));
				else if (block is Table table)
					lines.AddRange(table.Elements<TableRow>().Select(r => string.Join("    ", r.Elements<TableCell>().Select(TextOf))));
			}
			return new Syncfusion.Pdf.PdfDocument(lines);
		}

		/// <summary>
		/// The text of the element's paragraphs (without field codes), one line each.
		/// </summary>
		static string TextOf(OpenXmlElement element)
		{
			var text = new StringBuilder();
			foreach (var paragraph in element is Paragraph ? new[] { (Paragraph)element } : element.Descendants<Paragraph>())
			{
				if (text.Length > 0)
					text.Append('\n');
				foreach (var item in paragraph.Descendants())
				{
					switch (item)
					{
						case Text t:
							text.Append(t.Text);
							break;
						case TabChar _:
							text.Append('\t');
							break;
						case DocumentFormat.OpenXml.Wordprocessing.Break _:
							text.Append('\n');
							break;
						case FieldChar f when f.FormFieldData?.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.CheckBox>() != null:
							text.Append(((WCheckBox)Entity.For(f.Parent)).Checked ? "[x]" : "[ ]");
							break;
					}
				}
			}
			return text.ToString();
		}

		public void Dispose()
		{
		}
	}
}

namespace Syncfusion.Pdf
{
	public class PdfDocument : IDisposable
	{
		const double Margin = 50;
		readonly List<string> _lines;

		internal PdfDocument(List<string> lines)
		{
			_lines = lines;
		}

		/// <summary>
		/// Writes the lines, wrapped at spaces to the page's width, onto as many pages as they take.
		/// </summary>
		public void Save(Stream stream)
		{
			using (var document = new PdfSharpCore.Pdf.PdfDocument())
			{
				var font = new XFont("DejaVu Sans", 10, XFontStyle.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
				XGraphics graphics = null;
				PdfPage page = null;
				var y = 0.0;
				foreach (var line in _lines.SelectMany(l => l.Split('\n')))
				{
					foreach (var part in Wrap(line.Replace('\t', ' '), font, document))
					{
						if (graphics == null || y + font.Height > page.Height.Point - Margin)
						{
							graphics?.Dispose();
							page = document.AddPage();
							graphics = XGraphics.FromPdfPage(page);
							y = Margin;
						}
						graphics.DrawString(part, font, XBrushes.Black, new XPoint(Margin, y + font.Height));
						y += font.Height * 1.2;
					}
				}
				if (graphics == null)
					document.AddPage();
				graphics?.Dispose();
				document.Save(stream, false);
			}
		}

		static IEnumerable<string> Wrap(string line, XFont font, PdfSharpCore.Pdf.PdfDocument document)
		{
			var width = PdfSharpCore.PageSizeConverter.ToSize(PdfSharpCore.PageSize.A4).Width - 2 * Margin;
			var measure = XGraphics.CreateMeasureContext(new XSize(width, 1000), XGraphicsUnit.Point, XPageDirection.Downwards);
			var current = string.Empty;
			foreach (var word in line.Split(' '))
			{
				var candidate = current.Length == 0 ? word : current + " " + word;
				if (current.Length > 0 && measure.MeasureString(candidate, font).Width > width)
				{
					yield return current;
					current = word;
				}
				else
				{
					current = candidate;
				}
			}
			yield return current;
		}

		public void Dispose()
		{
		}
	}
}
