// Stands in for the field entities of Syncfusion.DocIO.DLS (WField, WMergeField, WCheckBox,
// Hyperlink): views of WordprocessingML complex fields (begin, code, separate, result, end runs)
// and of w:hyperlink elements. Simple fields (w:fldSimple) are turned into complex ones on opening.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.DocIO.DLS
{
	public enum HyperlinkType
	{
		None,
		WebLink,
		EMailLink,
		FileLink,
		Bookmark
	}

	/// <summary>
	/// A field: its begin run, standing for the runs up to its end.
	/// </summary>
	public class WField : Entity
	{
		internal WField(OpenXmlElement begin, FieldType fieldType) : base(begin)
		{
			FieldType = fieldType;
		}

		public FieldType FieldType { get; }

		internal FieldSpan Span => new FieldSpan((Run)Element);

		internal override IEnumerable<OpenXmlElement> Elements => Span.Elements;

		/// <summary>
		/// The field's code (the text of its w:instrText runs); setting it keeps one code run.
		/// </summary>
		internal string FieldCode
		{
			get => Span.Code;
			set
			{
				var codeRuns = Span.CodeRuns.Where(r => r.GetFirstChild<FieldCode>() != null).ToList();
				var first = codeRuns.FirstOrDefault() ?? Element.InsertAfterSelf(new Run(new FieldCode()));
				foreach (var run in codeRuns.Skip(1).Where(r => r.ChildElements.All(c => c is FieldCode || c is RunProperties)))
					run.Remove();
				foreach (var code in first.Elements<FieldCode>().Skip(1).ToList())
					code.Remove();
				var fieldCode = first.GetFirstChild<FieldCode>();
				fieldCode.Text = value;
				fieldCode.Space = SpaceProcessingModeValues.Preserve;
			}
		}

		/// <summary>
		/// The link a HYPERLINK field goes to: its first argument, or its \l bookmark.
		/// </summary>
		internal virtual string LinkTarget
		{
			get => LinkToken(out _)?.Value;
			set
			{
				var token = LinkToken(out _);
				var code = FieldCode;
				FieldCode = token == null ? code.TrimEnd() + " " + FieldTokens.Quote(value) + " " : FieldTokens.Replace(code, token, value);
			}
		}

		internal virtual bool IsBookmarkLink
		{
			get
			{
				LinkToken(out var isBookmark);
				return isBookmark;
			}
		}

		/// <summary>
		/// The first argument that is no switch nor a switch's argument; without one, the bookmark
		/// of the \l switch.
		/// </summary>
		FieldToken LinkToken(out bool isBookmark)
		{
			var tokens = FieldTokens.Read(FieldCode);
			FieldToken bookmark = null;
			isBookmark = false;
			for (var i = 1; i < tokens.Count; i++)
			{
				var token = tokens[i];
				if (token.Quoted || !token.Value.StartsWith("\\"))
					return token;
				if (token.Value == "\\l" && i + 1 < tokens.Count)
					bookmark = tokens[++i];
				else if (token.Value == "\\o" || token.Value == "\\t")
					i++;
			}
			isBookmark = bookmark != null;
			return bookmark;
		}

		/// <summary>
		/// Puts elements where the field is and takes the field out.
		/// </summary>
		internal void ReplaceWith(IEnumerable<OpenXmlElement> elements)
		{
			foreach (var element in elements)
				Element.InsertBeforeSelf(element);
			foreach (var element in Elements.ToList())
				element.Remove();
		}
	}

	public class WMergeField : WField
	{
		internal WMergeField(Run begin) : base(begin, FieldType.FieldMergeField)
		{
		}

		/// <summary>
		/// The field's name, the word after MERGEFIELD (quoted when it is written).
		/// </summary>
		public string FieldName
		{
			get => FieldTokens.Read(FieldCode).Skip(1).FirstOrDefault()?.Value ?? string.Empty;
			set
			{
				var code = FieldCode;
				var token = FieldTokens.Read(code).Skip(1).FirstOrDefault();
				FieldCode = token == null ? $" MERGEFIELD {FieldTokens.Quote(value)} " : FieldTokens.Replace(code, token, value);
			}
		}

		public WParagraph OwnerParagraph => Owner as WParagraph;

		/// <summary>
		/// The field's text as a run, formatted as its result (or, without one, its begin run) is.
		/// </summary>
		internal Run CreateResultRun(string text)
		{
			var format = (Span.ResultRuns.FirstOrDefault() ?? (Run)Element).RunProperties;
			var run = new Run();
			if (format != null)
				run.AppendChild(format.CloneNode(true));
			var lines = (text ?? string.Empty).Replace("\r\n", "\n").Split('\n');
			for (var i = 0; i < lines.Length; i++)
			{
				if (i > 0)
					run.AppendChild(new DocumentFormat.OpenXml.Wordprocessing.Break());
				run.AppendChild(new Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
			}
			return run;
		}
	}

	/// <summary>
	/// A legacy check box form field (FORMCHECKBOX) with its w:ffData.
	/// </summary>
	public class WCheckBox : WField
	{
		internal WCheckBox(Run begin) : base(begin, FieldType.FieldFormCheckBox)
		{
		}

		FormFieldData Data
		{
			get
			{
				var fieldChar = Element.GetFirstChild<FieldChar>();
				return fieldChar.FormFieldData ?? (fieldChar.FormFieldData = new FormFieldData(new CheckBox(new AutomaticallySizeFormField())));
			}
		}

		DocumentFormat.OpenXml.Wordprocessing.CheckBox Box => Data.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.CheckBox>() ?? Data.AppendChild(new DocumentFormat.OpenXml.Wordprocessing.CheckBox(new AutomaticallySizeFormField()));

		/// <summary>
		/// The text shown in the status bar (w:statusText).
		/// </summary>
		public string StatusBarHelp
		{
			get => Data.GetFirstChild<StatusText>()?.Val?.Value;
			set
			{
				var statusText = Data.GetFirstChild<StatusText>();
				if (statusText == null)
				{
					statusText = new StatusText();
					Data.AddChild(statusText);
				}
				statusText.Val = value;
			}
		}

		public bool Checked
		{
			get
			{
				var isChecked = Box.GetFirstChild<Checked>();
				if (isChecked != null)
					return isChecked.Val?.Value ?? true;
				return Box.GetFirstChild<DefaultCheckBoxFormFieldState>()?.Val?.Value ?? false;
			}
			set
			{
				var isChecked = Box.GetFirstChild<Checked>() ?? Box.AppendChild(new Checked());
				isChecked.Val = OnOffValue.FromBoolean(value);
			}
		}
	}

	/// <summary>
	/// A separator or end mark of a field.
	/// </summary>
	public class WFieldMark : Entity
	{
		internal WFieldMark(Run run) : base(run)
		{
		}
	}

	/// <summary>
	/// A w:hyperlink element, which DocIO reads as a HYPERLINK field: its link is a relationship of
	/// the part (or a bookmark, w:anchor).
	/// </summary>
	class WHyperlinkField : WField
	{
		internal WHyperlinkField(W.Hyperlink hyperlink) : base(hyperlink, FieldType.FieldHyperlink)
		{
		}

		W.Hyperlink Link => (W.Hyperlink)Element;

		internal override IEnumerable<OpenXmlElement> Elements => new[] { Element };

		OpenXmlPart Part => (Element.Ancestors().LastOrDefault() as OpenXmlPartRootElement)?.OpenXmlPart;

		internal override bool IsBookmarkLink => Link.Id == null && Link.Anchor != null;

		internal override string LinkTarget
		{
			get => Link.Id == null ? Link.Anchor?.Value : LinkTargets.Read(Part?.HyperlinkRelationships.FirstOrDefault(r => r.Id == Link.Id.Value)?.Uri);
			set
			{
				var part = Part;
				var old = part?.HyperlinkRelationships.FirstOrDefault(r => r.Id == Link.Id?.Value);
				if (old != null)
					part.DeleteReferenceRelationship(old);
				Link.Anchor = null;
				Link.Id = part?.AddHyperlinkRelationship(LinkTargets.ToUri(value), true).Id;
			}
		}
	}

	/// <summary>
	/// Word keeps a link's target as it was typed, "http://Merge:Name" too, which is no URI to a
	/// package: such a target is kept escaped in a URN of its own and read back as it was.
	/// </summary>
	static class LinkTargets
	{
		const string Escaped = "urn:docio-link:";

		public static string Read(Uri uri)
		{
			var target = uri?.OriginalString;
			return target != null && target.StartsWith(Escaped, StringComparison.Ordinal) ? Uri.UnescapeDataString(target.Substring(Escaped.Length)) : target;
		}

		public static Uri ToUri(string target)
		{
			return Uri.TryCreate(target, UriKind.RelativeOrAbsolute, out var uri) ? uri : new Uri(Escape(target));
		}

		public static string Escape(string target) => Escaped + Uri.EscapeDataString(target);

		/// <summary>
		/// Escapes the external targets of the package's relationships that are no URIs.
		/// </summary>
		public static void EscapeMalformed(MemoryStream package)
		{
			using (var zip = new ZipArchive(package, ZipArchiveMode.Update, true))
			{
				foreach (var entry in zip.Entries.Where(e => e.FullName.EndsWith(".rels", StringComparison.Ordinal)).ToList())
				{
					XDocument relationships;
					using (var stream = entry.Open())
						relationships = XDocument.Load(stream);
					var malformed = relationships.Root.Elements()
						.Where(r => (string)r.Attribute("TargetMode") == "External" && !Uri.TryCreate((string)r.Attribute("Target") ?? string.Empty, UriKind.RelativeOrAbsolute, out _))
						.ToList();
					if (malformed.Count == 0)
						continue;
					foreach (var relationship in malformed)
						relationship.SetAttributeValue("Target", Escape((string)relationship.Attribute("Target")));
					var name = entry.FullName;
					entry.Delete();
					using (var stream = zip.CreateEntry(name).Open())
						relationships.Save(stream);
				}
			}
		}
	}

	/// <summary>
	/// The link of a hyperlink field.
	/// </summary>
	public class Hyperlink
	{
		readonly WField _field;

		public Hyperlink(WField field)
		{
			_field = field;
		}

		public HyperlinkType Type
		{
			get
			{
				var target = _field.LinkTarget;
				if (target == null)
					return HyperlinkType.None;
				if (_field.IsBookmarkLink)
					return HyperlinkType.Bookmark;
				if (target.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
					return HyperlinkType.EMailLink;
				var web = new[] { "http://", "https://", "ftp://", "www." };
				return web.Any(w => target.StartsWith(w, StringComparison.OrdinalIgnoreCase)) ? HyperlinkType.WebLink : HyperlinkType.FileLink;
			}
		}

		public string Uri
		{
			get => _field.LinkTarget;
			set => _field.LinkTarget = value;
		}
	}

	/// <summary>
	/// The runs of one complex field, from its begin run: the code runs, the separator, the result
	/// runs and the end run (fields inside it are followed to their own ends).
	/// </summary>
	class FieldSpan
	{
		public FieldSpan(Run begin)
		{
			Elements.Add(begin);
			var depth = 0;
			var inResult = false;
			foreach (var sibling in begin.ElementsAfter())
			{
				Elements.Add(sibling);
				var type = (sibling as Run)?.GetFirstChild<FieldChar>()?.FieldCharType?.Value;
				if (type == FieldCharValues.Begin)
				{
					depth++;
				}
				else if (type == FieldCharValues.End)
				{
					if (depth == 0)
						break;
					depth--;
				}
				else if (type == FieldCharValues.Separate && depth == 0)
				{
					inResult = true;
					continue;
				}
				if (sibling is Run run)
					(inResult ? ResultRuns : CodeRuns).Add(run);
			}
		}

		public List<OpenXmlElement> Elements { get; } = new List<OpenXmlElement>();

		public List<Run> CodeRuns { get; } = new List<Run>();

		public List<Run> ResultRuns { get; } = new List<Run>();

		public string Code => string.Concat(CodeRuns.SelectMany(r => r.Elements<FieldCode>()).Select(c => c.Text));

		/// <summary>
		/// Turns each w:fldSimple under root into the runs of a complex field, its content as the
		/// result.
		/// </summary>
		public static void Expand(OpenXmlElement root)
		{
			foreach (var simple in root.Descendants<SimpleField>().ToList())
			{
				var format = simple.Descendants<RunProperties>().FirstOrDefault();
				Run Mark(OpenXmlElement content) => format == null ? new Run(content) : new Run(format.CloneNode(true), content);
				var runs = new List<OpenXmlElement>
				{
					Mark(new FieldChar { FieldCharType = FieldCharValues.Begin }),
					Mark(new FieldCode(simple.Instruction?.Value ?? string.Empty) { Space = SpaceProcessingModeValues.Preserve }),
					Mark(new FieldChar { FieldCharType = FieldCharValues.Separate })
				};
				runs.AddRange(simple.ChildElements.Where(c => !(c is FieldData)).Select(c => c.CloneNode(true)));
				runs.Add(Mark(new FieldChar { FieldCharType = FieldCharValues.End }));
				foreach (var run in runs)
					simple.InsertBeforeSelf(run);
				simple.Remove();
			}
		}
	}

	/// <summary>
	/// A word of a field code: quoted text or a run of characters up to a space.
	/// </summary>
	class FieldToken
	{
		public int Start;
		public int Length;
		public string Value;
		public bool Quoted;
	}

	static class FieldTokens
	{
		/// <summary>
		/// The words of a field code; in quotes a backslash takes the next character as it is.
		/// </summary>
		public static List<FieldToken> Read(string code)
		{
			var tokens = new List<FieldToken>();
			var i = 0;
			while (i < code.Length)
			{
				if (char.IsWhiteSpace(code[i]))
				{
					i++;
					continue;
				}
				var token = new FieldToken { Start = i };
				var value = new StringBuilder();
				if (code[i] == '"')
				{
					token.Quoted = true;
					for (i++; i < code.Length && code[i] != '"'; i++)
					{
						if (code[i] == '\\' && i + 1 < code.Length)
							i++;
						value.Append(code[i]);
					}
					i++;
				}
				else
				{
					for (; i < code.Length && !char.IsWhiteSpace(code[i]); i++)
						value.Append(code[i]);
				}
				token.Length = Math.Min(i, code.Length) - token.Start;
				token.Value = value.ToString();
				tokens.Add(token);
			}
			return tokens;
		}

		public static string Quote(string value)
		{
			return "\"" + (value ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}

		public static string Replace(string code, FieldToken token, string value)
		{
			return code.Substring(0, token.Start) + Quote(value) + code.Substring(token.Start + token.Length);
		}
	}
}
