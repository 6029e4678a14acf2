// Stands in for the paragraph entities of Syncfusion.DocIO.DLS (WParagraph, WTextRange, Break):
// views of a WordprocessingML paragraph and its runs. As in DocIO, a field is one entity (its begin
// run, standing for the runs up to its end) followed by its separator, result runs and end mark.
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.DocIO.DLS
{
	public class WParagraph : CompositeEntity
	{
		internal WParagraph(Paragraph paragraph) : base(paragraph)
		{
		}

		/// <summary>
		/// A new empty paragraph, in no body until it is inserted.
		/// </summary>
		public WParagraph(IWordDocument document) : base(new Paragraph())
		{
			Register(this);
		}

		public WTextBody OwnerTextBody => Owner as WTextBody;

		public Break AppendBreak(BreakType breakType)
		{
			var run = Element.AppendChild(new Run(new DocumentFormat.OpenXml.Wordprocessing.Break { Type = BreakValues.Page }));
			return (Break)For(run);
		}

		/// <summary>
		/// The runs and hyperlinks of the paragraph, less the runs of field codes: a field's begin run
		/// stands for its code.
		/// </summary>
		internal override List<Entity> ChildItems()
		{
			var items = new List<Entity>();
			// One entry per open field: whether it is still in its code (before its separator).
			var fields = new Stack<bool>();
			foreach (var child in Element.ChildElements)
			{
				var inCode = fields.Any(f => f);
				if (child is Run run)
				{
					var type = run.GetFirstChild<FieldChar>()?.FieldCharType?.Value;
					if (type == FieldCharValues.Begin)
					{
						if (!inCode)
							items.Add(For(run));
						fields.Push(true);
						continue;
					}
					if ((type == FieldCharValues.Separate || type == FieldCharValues.End) && fields.Count > 0)
					{
						fields.Pop();
						if (!fields.Any(f => f))
							items.Add(For(run));
						// After its separator a field is in its result.
						if (type == FieldCharValues.Separate)
							fields.Push(false);
						continue;
					}
				}
				if (!inCode && (child is Run || child is W.Hyperlink))
					items.Add(For(child));
			}
			return items;
		}
	}

	/// <summary>
	/// A run of text.
	/// </summary>
	public class WTextRange : Entity
	{
		internal WTextRange(Run run) : base(run)
		{
		}

		public WCharacterFormat CharacterFormat => new WCharacterFormat((Run)Element);
	}

	public class WCharacterFormat
	{
		readonly Run _run;

		internal WCharacterFormat(Run run)
		{
			_run = run;
		}

		RunProperties Properties => _run.RunProperties ?? _run.PrependChild(new RunProperties());

		public Syncfusion.Drawing.Color TextColor
		{
			set => Properties.Color = new Color { Val = value.ToHex() };
		}

		public bool Bold
		{
			set => Properties.Bold = new Bold { Val = OnOffValue.FromBoolean(value) };
		}

		public bool Italic
		{
			set => Properties.Italic = new Italic { Val = OnOffValue.FromBoolean(value) };
		}
	}

	/// <summary>
	/// A page break: a run holding only the break.
	/// </summary>
	public class Break : Entity
	{
		internal Break(Run run) : base(run)
		{
		}
	}
}
