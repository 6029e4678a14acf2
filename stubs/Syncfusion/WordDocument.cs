// Stands in for Syncfusion.DocIO.DLS.WordDocument and its MailMerge: a Word document opened with
// DocumentFormat.OpenXml (in memory), its one section, the mail merge of its MERGEFIELD fields
// (body, headers and footers) and the table of contents, which Word brings up to date on opening.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.DocIO.DLS
{
	public interface IWordDocument : ICompositeEntity
	{
	}

	public class WordDocument : CompositeEntity, IWordDocument
	{
		WordprocessingDocument _package;
		WSection _section;

		public WordDocument() : base(null)
		{
			Settings = new WordDocumentSettings();
			MailMerge = new MailMerge(this);
		}

		public WordDocumentSettings Settings { get; }

		public MailMerge MailMerge { get; }

		public IEnumerable<WSection> Sections => _section == null ? new WSection[0] : new[] { _section };

		internal MainDocumentPart MainPart => _package.MainDocumentPart;

		/// <summary>
		/// The roots of the parts that hold text: the document, its headers and its footers.
		/// </summary>
		internal IEnumerable<OpenXmlPartRootElement> Roots =>
			new OpenXmlPartRootElement[] { MainPart.Document }
				.Concat(MainPart.HeaderParts.Select(p => p.Header))
				.Concat(MainPart.FooterParts.Select(p => p.Footer));

		/// <summary>
		/// Reads the document from the stream (which stays the caller's) into memory.
		/// </summary>
		public void Open(Stream stream, FormatType formatType)
		{
			var data = new MemoryStream();
			stream.CopyTo(data);
			LinkTargets.EscapeMalformed(data);
			data.Position = 0;
			_package?.Dispose();
			_package = WordprocessingDocument.Open(data, true);
			foreach (var root in Roots)
				FieldSpan.Expand(root);
			Element = MainPart.Document;
			_section = new WSection(MainPart.Document.Body);
		}

		public void Save(Stream stream, FormatType formatType)
		{
			_package.Clone(stream).Dispose();
		}

		/// <summary>
		/// Word works out a table of contents when it lays the pages out, which is not done here: the
		/// document asks Word to bring its fields up to date when it is opened.
		/// </summary>
		public void UpdateTableOfContents()
		{
			var part = MainPart.DocumentSettingsPart;
			if (part == null)
			{
				part = MainPart.AddNewPart<DocumentSettingsPart>();
				part.Settings = new DocumentFormat.OpenXml.Wordprocessing.Settings();
			}
			part.Settings.RemoveAllChildren<UpdateFieldsOnOpen>();
			part.Settings.AddChild(new UpdateFieldsOnOpen { Val = true });
		}

		internal override List<Entity> ChildItems() => Sections.Cast<Entity>().ToList();

		/// <summary>
		/// A drawing id not used in the document yet.
		/// </summary>
		internal uint NextDrawingId()
		{
			return Roots.SelectMany(r => r.Descendants<DocumentFormat.OpenXml.Drawing.Wordprocessing.DocProperties>())
				.Select(p => p.Id?.Value ?? 0).DefaultIfEmpty(0u).Max() + 1;
		}

		/// <summary>
		/// The merge fields of the document, its headers and footers, in order.
		/// </summary>
		internal List<WMergeField> MergeFields()
		{
			return Roots.SelectMany(r => r.Descendants<Paragraph>())
				.SelectMany(p => ((WParagraph)For(p)).ChildItems().OfType<WMergeField>())
				.ToList();
		}
	}

	public class WordDocumentSettings
	{
		/// <summary>
		/// Kept as set: the fields' results here are only what the merge writes.
		/// </summary>
		public bool UpdateResultOnFieldCodeChange { get; set; }
	}

	public delegate void MergeFieldEventHandler(object sender, MergeFieldEventArgs args);

	public delegate void MergeImageFieldEventHandler(object sender, MergeImageFieldEventArgs args);

	public class MergeFieldEventArgs : EventArgs
	{
		internal MergeFieldEventArgs(string fieldName, string text)
		{
			FieldName = fieldName;
			Text = text;
		}

		public string FieldName { get; }

		public string Text { get; set; }
	}

	public class MergeImageFieldEventArgs : EventArgs
	{
		internal MergeImageFieldEventArgs(string fieldName)
		{
			FieldName = fieldName;
		}

		public string FieldName { get; }

		public Stream ImageStream { get; set; }
	}

	/// <summary>
	/// Replaces merge fields by their values: a field named "Image:Name" by the picture the
	/// MergeImageField handlers give for Name (or by nothing), every other by the text the
	/// MergeField handlers give, formatted as the field's result was.
	/// </summary>
	public class MailMerge
	{
		const string ImagePrefix = "Image:";
		readonly WordDocument _document;

		internal MailMerge(WordDocument document)
		{
			_document = document;
		}

		public event MergeFieldEventHandler MergeField;

		public event MergeImageFieldEventHandler MergeImageField;

		public string[] GetMergeFieldNames()
		{
			return _document.MergeFields().Select(f => f.FieldName).Distinct().ToArray();
		}

		/// <summary>
		/// Merges the fields whose names are given, each with the value at the same place; the
		/// others stay as they are.
		/// </summary>
		public void Execute(string[] fieldNames, string[] fieldValues)
		{
			foreach (var field in _document.MergeFields())
			{
				var name = field.FieldName;
				var index = Array.IndexOf(fieldNames, name);
				if (index < 0)
					continue;
				if (name.StartsWith(ImagePrefix, StringComparison.Ordinal))
				{
					var args = new MergeImageFieldEventArgs(name.Substring(ImagePrefix.Length));
					MergeImageField?.Invoke(this, args);
					field.ReplaceWith(PictureOf(args.ImageStream));
				}
				else
				{
					var args = new MergeFieldEventArgs(name, fieldValues[index]);
					MergeField?.Invoke(this, args);
					field.ReplaceWith(new[] { field.CreateResultRun(args.Text) });
				}
			}
		}

		IEnumerable<OpenXmlElement> PictureOf(Stream image)
		{
			if (image == null)
				return new OpenXmlElement[0];
			var data = new MemoryStream();
			image.CopyTo(data);
			var picture = new WPicture(_document);
			picture.LoadImage(data.ToArray());
			return new[] { picture.Element };
		}
	}
}
