using System;
using System.IO;
using System.Linq;
using Documentation.Configuration;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;
using Syncfusion.Pdf;

namespace Documentation.Xamarin.Implementation
{
    public class Document : CompositeEntityBase, Documentation.Wrappers.IDocument
    {
        public Document()
        {
			WordDocument = new WordDocument();
			// Field codes changed in code keep their stored result text instead of being
			// re-evaluated.
			WordDocument.Settings.UpdateResultOnFieldCodeChange = false;
		}

		/// <summary>
		/// Always reads the stream as Docx and returns true; a failure throws rather than returning
		/// false.
		/// </summary>
		public bool LoadFromStream(Stream stream)
		{
		    WordDocument.Open(stream, FormatType.Docx);
			return true;
		}

		public bool SaveToStream(Stream stream)
		{
		    WordDocument.Save(stream, FormatType.Docx);
			return true;
		}

		/// <summary>
		/// Renders the document as PDF with DocIO's renderer.
		/// </summary>
		public bool SaveToPdfStream(Stream stream)
		{
			using (var renderer = new Syncfusion.DocIORenderer.DocIORenderer())
			using (PdfDocument pdf = renderer.ConvertToPDF(WordDocument))
			{
				pdf.Save(stream);
			}
			return true;
		}

        public System.Collections.Generic.IEnumerable<Documentation.Wrappers.ISection> Sections 
        { 
            get
            {
				return WordDocument.Sections.OfType<WSection>().Select(ws => new Section(ws));
            }
        }

        /// <summary>
        /// Handlers are attached only while Execute runs. If Execute throws, they are never
        /// detached. Only the fields of the document context are merged; the others are left for a
        /// merge in their context.
        /// </summary>
        public void ExecuteMailMerge(Func<string, System.IO.Stream> imageMergeCallback, Func<string, string> dataMergeCallback, string documentContext)
		{
			MergeImageFieldEventHandler imageHandler = (s, e) => OnMergeImageField(e, imageMergeCallback);
			MergeFieldEventHandler mergeFieldHandler = (s, e) => OnMergeField(e, dataMergeCallback);

			WordDocument.MailMerge.MergeImageField += imageHandler;
			WordDocument.MailMerge.MergeField += mergeFieldHandler;

            var fieldNames = WordDocument.MailMerge.GetMergeFieldNames()
				.Where(n => new MergeFieldConfiguration(n).DocumentContext == (documentContext ?? string.Empty))
				.ToArray();
			// Every merge field is run with empty values, so the callbacks supply all of the text
			// and images.
			WordDocument.MailMerge.Execute(fieldNames, new string[fieldNames.Length]);

			WordDocument.MailMerge.MergeImageField -= imageHandler;
			WordDocument.MailMerge.MergeField -= mergeFieldHandler;
        }

		public void ProtectDocument(string password)
		{
		}

		/// <summary>
		/// Word works the contents' page numbers out as it lays the document out.
		/// </summary>
		public void UpdateTableOfContents()
		{
			WordDocument.UpdateTableOfContents();
		}

		/// <summary>
		/// A callback that throws leaves the image stream unset, so one bad image does not stop the
		/// merge.
		/// </summary>
		void OnMergeImageField(MergeImageFieldEventArgs args, Func<string, System.IO.Stream> imageMergeCallback)
		{
			try
			{
				args.ImageStream = imageMergeCallback(args.FieldName);
			}
			catch
			{
				// Could not load image
			}
		}

		void OnMergeField(MergeFieldEventArgs args, Func<string, string> dataMergeCallback)
		{
			args.Text = dataMergeCallback(args.FieldName);
		}

		WordDocument WordDocument { get; }

		public override object Source { get { return WordDocument; } }
	}
}
