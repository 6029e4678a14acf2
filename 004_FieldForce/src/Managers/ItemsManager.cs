namespace FieldForce.Managers
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;

    using FieldForce.Binding;
    using FieldForce.Core;
    using FieldForce.Model;

    using PdfSharpCore.Pdf;
    using PdfSharpCore.Pdf.IO;

    /// <summary>
    /// The manager of items.
    /// </summary>
    public class ItemsManager
    {
        /// <summary>
        /// Imports the PDF stored in the message at the path under documentDataSource as list items,
        /// one per page, added after the items already in the list under itemsDataSource. Each
        /// page is kept as a PDF of its own under location, named after the document and the
        /// item's index ("Photos\Plan.3.pdf"); the item's itemsFieldDataSource field holds that
        /// path, and beside it ".Document" the document's path, ".PageNumber" the page's number in
        /// the document (from 1) and ".Text" the page's text, line by line (see
        /// <see cref="PdfPageText"/>). Everything is written to imdb; the caller saves it. A cancel
        /// leaves the list as it was.
        /// </summary>
        /// <param name="manager">The manager</param>
        /// <param name="message">The message</param>
        /// <param name="imdb">The imdb</param>
        /// <param name="documentDataSource">The document data source</param>
        /// <param name="itemsDataSource">The items data source</param>
        /// <param name="itemsFieldDataSource">The items field data source</param>
        /// <param name="indexType">The index type</param>
        /// <param name="location">The location</param>
        /// <param name="busyToken">The busy token</param>
        /// <returns>A <see cref="Task"/>.</returns>
        public static async Task ImportPdfAsync(Manager manager, Message message, Imdb imdb, string documentDataSource, string itemsDataSource, string itemsFieldDataSource, IndexType indexType, string location, BusyToken busyToken)
        {
            var documentPath = imdb[documentDataSource];
            var data = manager.LoadMessageData(message, documentPath) ?? throw new FileNotFoundException($"The message has no file {documentPath}");
            var name = Path.GetFileNameWithoutExtension(documentPath.Replace('\\', '/'));
            var items = imdb[itemsDataSource + ".ListItems"].CsvSplit().ToList();
            var imported = new List<KeyValuePair<string, string>>();

            // The document is read and split away from the main thread; the values reach imdb
            // after, on the caller's thread.
            await Task.Run(() =>
            {
                using (var document = PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Import))
                {
                    busyToken.BeginProgress(document.PageCount);
                    for (var number = 1; number <= document.PageCount; number++)
                    {
                        busyToken.CancellationToken.ThrowIfCancellationRequested();
                        var page = document.Pages[number - 1];
                        var index = items.GetNextIndex(indexType);
                        items.Add(index);
                        var pagePath = $@"{location}\{name}.{index}.pdf";
                        using (var pageDocument = new PdfDocument())
                        using (var pageData = new MemoryStream())
                        {
                            pageDocument.AddPage(page);
                            pageDocument.Save(pageData, false);
                            manager.SaveMessageData(message, pagePath, pageData.ToArray());
                        }

                        var field = BindableBase.PrefixDataSource(itemsDataSource + "." + index + ".", itemsFieldDataSource);
                        imported.Add(new KeyValuePair<string, string>(field, pagePath));
                        imported.Add(new KeyValuePair<string, string>(field + ".Document", documentPath));
                        imported.Add(new KeyValuePair<string, string>(field + ".PageNumber", number.ToString(CultureInfo.InvariantCulture)));
                        imported.Add(new KeyValuePair<string, string>(field + ".Text", PdfPageText.Read(page)));
                        busyToken.IncrementProgress();
                    }
                }
            }, busyToken.CancellationToken);

            foreach (var value in imported)
            {
                imdb[value.Key] = value.Value;
            }
            imdb[itemsDataSource + ".ListItems"] = string.Join(",", items);
        }
    }
}
