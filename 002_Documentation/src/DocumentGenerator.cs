/*
 * Fills a template document from caller-supplied data by expanding tables, inserting snippets,
 * swapping fields for pictures and finally running the document's own mail merge. Concrete
 * document, picture, page-break and renderer types are registered once through Initialise; each
 * generator then resolves its documents from the shared container. MergeDocumentAsync drives a
 * fixed sequence of passes over the document tree. Every value lookup goes through a callback
 * keyed by dotted paths such as "Jobs.12.Name". Table rows and inserted snippets receive a path
 * prefix, so their fields resolve relative to one list item. The filterImdb dictionary carries
 * filtered item lists from GroupedFilter tables to the Items and GroupedItems tables nested in
 * their rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using Documentation.Configuration;
using Documentation.Controls;
using Documentation.Extensions;
using Documentation.IoC;
using Documentation.Renderers;
using Documentation.Wrappers;

namespace Documentation
{
    public class DocumentGenerator
    {
        /// <summary>
        /// Dates are always written with en-GB formatting, so day and month order and month names
        /// do not depend on the culture of the machine running the merge.
        /// </summary>
        private static readonly CultureInfo EnGbCultureInfo = new CultureInfo("en-GB");

        /// <summary>
        /// Registers implementations in the shared default container. It must run before any
        /// DocumentGenerator is constructed, because the constructor and the merge steps resolve
        /// these interfaces from that container.
        /// </summary>
        public static void Initialise<TDocument, TPicture, TPageBreak, TSignatureRenderer, TDamageCheckRenderer, TAnnotationRenderer>()
            where TDocument : IDocument
            where TPicture : IPicture
            where TPageBreak : IPageBreak
            where TSignatureRenderer : ISignatureRenderer
            where TDamageCheckRenderer : IDamageCheckRenderer
            where TAnnotationRenderer : IAnnotationRenderer
        {
            Container.Default.Register<IDocument, TDocument>();
            Container.Default.Register<IPicture, TPicture>();
            Container.Default.Register<IPageBreak, TPageBreak>();
            Container.Default.Register<ISignatureRenderer, TSignatureRenderer>();
            Container.Default.Register<IDamageCheckRenderer, TDamageCheckRenderer>();
            Container.Default.Register<IAnnotationRenderer, TAnnotationRenderer>();
        }

        /// <summary>
        /// The resolved document stays empty until Load or LoadFromStream succeeds; snippet
        /// collections start empty and are filled only by the LoadSnippet methods.
        /// </summary>
        public DocumentGenerator()
        {
            Document = Container.Default.Resolve<IDocument>();
            SnippetDocuments = new List<IDocument>();
            SnippetReferenceDocuments = new Dictionary<Guid, IDocument>();
        }

        public IDocument Document { get; set; }

        /// <summary>
        /// Searched in load order by ProcessSnippets, so when two snippet documents hold a table
        /// with the same title, the one loaded first wins.
        /// </summary>
        public List<IDocument> SnippetDocuments { get; set; }
        /// <summary>
        /// Keyed by the id that InsertSnippetReference fields look up; loading a second document
        /// under the same id replaces the first.
        /// </summary>
        public Dictionary<Guid, IDocument> SnippetReferenceDocuments { get; set; }

        /// <summary>
        /// The byte array is wrapped in a memory stream that is disposed once loading returns; the
        /// result is the document's own success flag.
        /// </summary>
        public bool Load(byte[] template)
        {
            using (var stream = new MemoryStream(template))
            {
                return LoadFromStream(stream);
            }
        }

        public bool LoadFromStream(Stream stream)
        {
            return Document.LoadFromStream(stream);
        }

        public bool LoadSnippet(byte[] template)
        {
            using (var stream = new MemoryStream(template))
            {
                return LoadSnippetFromStream(stream);
            }
        }

        /// <summary>
        /// Each snippet gets its own freshly resolved document, and only documents that loaded
        /// successfully are kept for snippet lookup.
        /// </summary>
        public bool LoadSnippetFromStream(Stream stream)
        {
            var document = Container.Default.Resolve<IDocument>();

            var result = document.LoadFromStream(stream);
            if (result)
            {
                SnippetDocuments.Add(document);
            }

            return result;
        }

        public bool LoadSnippetReference(Guid id, byte[] template)
        {
            using (var stream = new MemoryStream(template))
            {
                return LoadSnippetReferenceFromStream(id, stream);
            }
        }

        /// <summary>
        /// Works like LoadSnippetFromStream, but stores the document under an id so a data value
        /// can choose it later.
        /// </summary>
        public bool LoadSnippetReferenceFromStream(Guid id, Stream stream)
        {
            var document = Container.Default.Resolve<IDocument>();

            var result = document.LoadFromStream(stream);
            if (result)
            {
                SnippetReferenceDocuments[id] = document;
            }

            return result;
        }

        /// <summary>
        /// Returns null instead of partial bytes when the document reports that saving failed.
        /// </summary>
        public byte[] Save()
        {
            using (var stream = new MemoryStream())
            {
                return SaveToStream(stream) ? stream.ToArray() : null;
            }
        }

        /// <summary>
        /// Any exception thrown by the document's save reaches the caller unchanged.
        /// </summary>
        public bool SaveToStream(Stream stream)
        {
            try
            {
                return Document.SaveToStream(stream);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same pattern as Save, producing PDF bytes, or null when the document reports failure.
        /// </summary>
        public byte[] SaveToPdf()
        {
            using (var stream = new MemoryStream())
            {
                return SaveToPdfStream(stream) ? stream.ToArray() : null;
            }
        }

        public bool SaveToPdfStream(Stream stream)
        {
            return Document.SaveToPdfStream(stream);
        }

        /// <summary>
        /// With a plain dictionary, a missing text key merges as an empty string, and binary data
        /// for pictures is the same dictionary value decoded from base64.
        /// </summary>
        public async Task MergeDocumentAsync(IDictionary<string, string> data)
        {
            await MergeDocumentAsync(
                k => data.TryGetValue(k) ?? string.Empty,
                async k => Convert.FromBase64String(data.TryGetValue(k)),
                string.Empty
            );
        }

        public async Task MergeDocumentAsync(IDictionary<string, string> data, string prefix)
        {
            await MergeDocumentAsync(
                k => data.TryGetValue(k) ?? string.Empty,
                async k => Convert.FromBase64String(data.TryGetValue(k)),
                prefix
            );
        }

        /// <summary>
        /// The caller supplies its own binary fetcher; text still comes from the dictionary, with
        /// missing keys giving an empty string.
        /// </summary>
        public async Task MergeDocumentAsync(IDictionary<string, string> data, Func<string, Task<byte[]>> fetchDataCallback)
        {
            await MergeDocumentAsync(data, fetchDataCallback, string.Empty);
        }

        public async Task MergeDocumentAsync(IDictionary<string, string> data, Func<string, Task<byte[]>> fetchDataCallback, string prefix)
        {
            await MergeDocumentAsync(
                k => data.TryGetValue(k) ?? string.Empty,
                fetchDataCallback,
                prefix
            );
        }

        public async Task MergeDocumentAsync(Func<string, string> dataMergeCallback)
        {
            await MergeDocumentAsync(dataMergeCallback, string.Empty);
        }

        /// <summary>
        /// With only a text callback, binary data for pictures is obtained by decoding that
        /// callback's result for the same key as base64.
        /// </summary>
        public async Task MergeDocumentAsync(Func<string, string> dataMergeCallback, string prefix)
        {
            await MergeDocumentAsync(
                dataMergeCallback,
                async k => Convert.FromBase64String(dataMergeCallback(k)),
                prefix
            );
        }

        public async Task MergeDocumentAsync(Func<string, string> dataMergeCallback, Func<string, Task<byte[]>> fetchDataCallback)
        {
            await MergeDocumentAsync(dataMergeCallback, fetchDataCallback, string.Empty);
        }

        /// <summary>
        /// Every other overload ends here. The order of steps matters: table expansion and snippet
        /// insertion add fields and set their prefixes before the later steps read them, and the
        /// plain mail merge runs last.
        /// </summary>
        public async Task MergeDocumentAsync(Func<string, string> dataMergeCallback, Func<string, Task<byte[]>> fetchDataCallback, string prefix)
        {
            // Maps "<list key>.<guid>.<group value>" to a comma list of item ids.
            // ProcessGroupedFilters writes it, and ProcessGroupedItems and ProcessItems read it in
            // both rounds.
            var filterImdb = new Dictionary<string, string>();

            // The caller's prefix is appended to every configurable element first, so every lookup
            // in the later steps already includes it.
            ProcessPrefix(Document, prefix);

            // First round of table expansion, run on the main template before any snippet has been
            // inserted.
            ProcessGroupedFilters(filterImdb, dataMergeCallback);
            ProcessGroupedItems(filterImdb, dataMergeCallback);
            ProcessItems(filterImdb, dataMergeCallback);

            // Snippets can themselves hold InsertSnippet fields, so insertion repeats until a pass
            // finds none. A pass counts found fields, including those whose snippet is missing,
            // because they are removed as well. After 101 passes that each still find fields, the
            // exception stops snippets that keep inserting one another.
            var counter = 0;
            while (ProcessSnippets(dataMergeCallback) > 0)
            {
                counter++;
                if (counter > 100)
                {
                    throw new Exception("More than 100 snippet iterations");
                }
            }

            // Snippet references are resolved in one pass only, after the repeated snippet
            // insertion has finished.
            ProcessSnippetReferences(dataMergeCallback);

            // Second round of expansion for tables brought in by snippets. Tables expanded in the
            // first round have had their titles cleared, so they do not match again.
            ProcessGroupedFilters(filterImdb, dataMergeCallback);
            ProcessGroupedItems(filterImdb, dataMergeCallback);
            ProcessItems(filterImdb, dataMergeCallback);

            // Show and checkbox evaluation run after expansion, so the row prefixes set during
            // expansion are part of their lookup keys.
            ProcessShow(dataMergeCallback);
            ProcessCheckboxes(dataMergeCallback);

            // Each of these steps replaces its fields with pictures and removes the fields, so the
            // final mail merge meets only the remaining text fields.
            await ProcessImagesAsync(fetchDataCallback);
            await ProcessSignaturesAsync(dataMergeCallback);
            await ProcessDamageCheckAsync(dataMergeCallback, fetchDataCallback);
            await ProcessAnnotationAsync(dataMergeCallback, fetchDataCallback);

            ProcessHyperlinks(dataMergeCallback);
            ProcessCellFields(dataMergeCallback);

            // Formatting is applied from each field's settings, and then MergeFields hands the
            // remaining fields to the document's mail merge as the last step.
            ProcessMergeFieldFormatting(dataMergeCallback);
            MergeFields(dataMergeCallback);
        }

        public void ProtectDocument(string password)
        {
            Document.ProtectDocument(password);
        }

        /// <summary>
        /// Appends prefix to the stored prefix of every configurable element under entity: Items,
        /// GroupedItems and Show tables, each kind of merge field, checkboxes, merge hyperlinks and
        /// cell fields. Appending lets nesting build full paths. A field first prefixed "Sites.1."
        /// inside an outer row and then "Jobs.7." ends up resolving under "Sites.1.Jobs.7.".
        /// </summary>
        private void ProcessPrefix(ICompositeEntity entity, string prefix)
        {
            foreach (var config in entity.GetChildrenOfType<ITable>()
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("Items:"))
                .Select(t => new TableConfiguration(t)))
            {
                config.Prefix = string.Format("{0}{1}", config.Prefix, prefix);
                config.Update();
            }

            foreach (var config in entity.GetChildrenOfType<ITable>()
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("GroupedItems:"))
                .Select(t => new GroupedItemsConfiguration(t)))
            {
                config.Prefix = string.Format("{0}{1}", config.Prefix, prefix);
                config.Update();
            }

            foreach (var config in entity.GetChildrenOfType<ITable>()
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("Show:"))
                .Select(t => new ShowConfiguration(t)))
            {
                config.Prefix = string.Format("{0}{1}", config.Prefix, prefix);
                config.Update();
            }

            // Plain fields are those without any special leading tag; each tagged kind is handled
            // by its own configuration type in the loops below.
            foreach (var config in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => !mf.FieldName.StartsWith("InsertSnippet:")
                        && !mf.FieldName.StartsWith("InsertSnippetReference:")
                        && !mf.FieldName.StartsWith("Picture:")
                        && !mf.FieldName.StartsWith("Signature:")
                        && !mf.FieldName.StartsWith("DamageCheck:")
                        && !mf.FieldName.StartsWith("Annotation:")
                        && !mf.FieldName.StartsWith("Cell:"))
                .Select(mf => new MergeFieldConfiguration(mf))
                .ToArray())
            {
                config.Prefix = string.Format("{0}{1}", config.Prefix, prefix);
                config.Update();
            }

            foreach (var config in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("Picture:"))
                .Select(mf => new ImageFieldConfiguration(mf))
                .ToArray())
            {
                config.Prefix = string.Format("{0}{1}", config.Prefix, prefix);
                config.Update();
            }

            foreach (var config in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("Signature:"))
                .Select(mf => new SignatureFieldConfiguration(mf))
                .ToArray())
            {
                config.Prefix = string.Format("{0}{1}", config.Prefix, prefix);
                config.Update();
            }

            foreach (var config in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("DamageCheck:"))
                .Select(mf => new DamageCheckFieldConfiguration(mf))
                .ToArray())
            {
                config.Prefix = string.Format("{0}{1}", config.Prefix, prefix);
                config.Update();
            }

            foreach (var config in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("Annotation:"))
                .Select(mf => new AnnotationFieldConfiguration(mf))
                .ToArray())
            {
                config.Prefix = string.Format("{0}{1}", config.Prefix, prefix);
                config.Update();
            }

            foreach (var config in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("InsertSnippet:"))
                .Select(mf => new SnippetConfiguration(mf))
                .ToArray())
            {
                config.Prefix = string.Format("{0}{1}", config.Prefix, prefix);
                config.Update();
            }

            foreach (var config in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("InsertSnippetReference:"))
                .Select(mf => new SnippetReferenceConfiguration(mf))
                .ToArray())
            {
                config.Prefix = string.Format("{0}{1}", config.Prefix, prefix);
                config.Update();
            }

            foreach (var config in entity.GetChildrenOfType<ICheckBox>()
                .Select(c => new CheckboxConfiguration(c))
                .ToArray())
            {
                config.Prefix = string.Format("{0}{1}", config.Prefix, prefix);
                config.Update();
            }

            foreach (var config in entity.GetChildrenOfType<IHyperlink>()
                .Where(h => h.LinkUri?.StartsWith("http://Merge:") ?? false)
                .Select(h => new HyperlinkConfiguration(h))
                .ToArray())
            {
                config.Prefix = string.Format("{0}{1}", config.Prefix, prefix);
                config.Update();
            }

            foreach (var config in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("Cell:"))
                .Select(mf => new CellFieldConfiguration(mf))
                .ToArray())
            {
                config.Prefix = string.Format("{0}{1}", config.Prefix, prefix);
                config.Update();
            }
        }

        /// <summary>
        /// Resolves one mail-merge field key, which is parsed into a MergeFieldConfiguration. A
        /// fixed Value, such as a row number or group header written during expansion, wins over a
        /// data lookup. A configured Default is used only when the result is empty and no fixed
        /// Value exists.
        /// </summary>
        private string PrefixedDataMergeCallback(string key, Func<string, string> dataMergeCallback)
        {
            var mfc = new MergeFieldConfiguration(key);
            var result = !string.IsNullOrEmpty(mfc.Value) ? mfc.Value : dataMergeCallback(PrefixDataSource(mfc.Prefix, mfc.DataSource));

            // With a Suffix, the result is treated as a comma list of item ids, and each id is
            // looked up as "<id>.<Suffix>". For example, result "4, 9" with Suffix "Name" looks up
            // "4.Name" and "9.Name" and joins the two answers with ", ".
            if (!string.IsNullOrEmpty(mfc.Suffix) && !string.IsNullOrEmpty(result))
            {
                var values = result.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => s.Trim())
                    .Select(i => dataMergeCallback(PrefixDataSource(i + ".", mfc.Suffix)));

                // The format is stored with "_" in place of ":", so "dd/MM/yyyy HH_mm" becomes
                // "dd/MM/yyyy HH:mm" before each list value is formatted.
                if (!string.IsNullOrEmpty(mfc.DateFormat))
                {
                    values = values.Select(v => v.DateTimeFormat(mfc.DateFormat.Replace("_", ":"), EnGbCultureInfo));
                }

                result = string.Join(", ", values);
            }
            else
            {
                // A single value is parsed with the current culture and written in en-GB; a value
                // that does not parse as a date is left as it was.
                if (!string.IsNullOrEmpty(mfc.DateFormat))
                {
                    DateTime date;
                    if (DateTime.TryParse(result, out date))
                    {
                        result = date.ToString(mfc.DateFormat.Replace("_", ":"), EnGbCultureInfo);
                    }
                }
            }

            if (string.IsNullOrEmpty(result) && !string.IsNullOrEmpty(mfc.Default) && string.IsNullOrEmpty(mfc.Value))
            {
                result = mfc.Default;
            }

            return result;
        }

        /// <summary>
        /// Joins a prefix and a data source key. A leading "/" makes the key absolute and drops the
        /// prefix, so "/Company.Name" resolves to "Company.Name" whatever the prefix.
        /// </summary>
        private static string PrefixDataSource(string prefix, string dataSource)
        {
            if (dataSource.StartsWith("/"))
            {
                dataSource = dataSource.TrimStart('/');
                prefix = string.Empty;
            }

            // Each "../" removes the last two dot-terminated segments, that is one list name and
            // its item id. Prefix "Orders.3.Lines.5." with "../Total" gives "Orders.3.Total". A
            // prefix with fewer than three segments, such as "Lines.5.", does not match the
            // pattern and stays unchanged.
            while (dataSource.StartsWith("../"))
            {
                dataSource = dataSource.Substring(3);
                prefix = Regex.Replace(prefix, @"^(?<Prefix>.*\.)(?<Suffix>[^\.]*\.[^\.]*\.)$", "${Prefix}");
            }

            return string.Format("{0}{1}", prefix, dataSource);
        }

        /// <summary>
        /// Only named checkboxes are evaluated, and each checkbox's Checked state is set by one of
        /// three comparisons, all case-insensitive.
        /// </summary>
        private void ProcessCheckboxes(Func<string, string> dataMergeCallback)
        {
            foreach (var cConfig in Document
                .GetChildrenOfType<ICheckBox>(true)
                .Where(cb => !string.IsNullOrEmpty(cb.Name))
                .Select(cb => new CheckboxConfiguration(cb)))
            {
                var result = dataMergeCallback(PrefixDataSource(cConfig.Prefix, cConfig.DataSource));
                // Contains lists accepted values. With Contains "A,B", a looked-up value of "b"
                // checks the box. Entries are split without trimming, so "A, B" would need " B" to
                // match.
                if (!string.IsNullOrEmpty(cConfig.Contains))
                {
                    cConfig.Source.Checked = cConfig.Contains.Split(new[] { "," }, StringSplitOptions.None).Contains(
                        result,
                        StringComparer.OrdinalIgnoreCase
                    );
                }
                else if (cConfig.AllowContains)
                {
                    var values = result.Split(new[] { "," }, StringSplitOptions.None)
                        .Select(v => v.Trim())
                        .ToArray();

                    cConfig.Source.Checked = values.Contains(cConfig.Value, StringComparer.OrdinalIgnoreCase);
                }
                else
                {
                    cConfig.Source.Checked = string.Equals(cConfig.Value, result, StringComparison.OrdinalIgnoreCase);
                }
            }
        }

        /// <summary>
        /// Text fields resolve through PrefixedDataMergeCallback. Image fields receive a stream
        /// decoded from the raw field name's value, without prefix handling.
        /// </summary>
        private void MergeFields(Func<string, string> dataMergeCallback)
        {
            Document.ExecuteMailMerge(
                key => OnMergeImageField(dataMergeCallback, key),
                k => PrefixedDataMergeCallback(k, dataMergeCallback)
            );
        }

        /// <summary>
        /// Any failure, such as a value that is not base64, yields a null stream instead of an
        /// exception, so one bad image does not stop the merge.
        /// </summary>
        private Stream OnMergeImageField(Func<string, string> dataMergeCallback, string fieldName)
        {
            try
            {
                return new MemoryStream(Convert.FromBase64String(dataMergeCallback(fieldName)));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Expands GroupedItems tables. The second-to-last row is the group header template and the
        /// last row is the item template. Items are grouped by their GroupedDataSource value, and
        /// each group gets one header row followed by one row per item.
        /// </summary>
        private void ProcessGroupedItems(Dictionary<string, string> filterImdb, Func<string, string> dataMergeCallback)
        {
            foreach (var groupedItemConfiguration in Document.GetChildrenOfType<ITable>(true)
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("GroupedItems:"))
                .Select(t => new GroupedItemsConfiguration(t)))
            {
                var header = groupedItemConfiguration.Source.PenultimateRow;
                var body = groupedItemConfiguration.Source.LastRow;

                // The list of item ids comes from ListItems when it is set, otherwise from
                // "<DataSource>.ListItems" under the table prefix.
                var key = !string.IsNullOrEmpty(groupedItemConfiguration.ListItems)
                    ? PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.ListItems)
                    : string.Format("{0}.ListItems", PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource));
                // A table tagged by a GroupedFilter row reads the filtered id list from filterImdb
                // when an entry exists for its key; otherwise it asks the callback for the full
                // list.
                var result = !string.IsNullOrEmpty(groupedItemConfiguration.GroupFilterKey) && filterImdb.ContainsKey(string.Format("{0}.{1}", key, groupedItemConfiguration.GroupFilterKey))
                    ? filterImdb[string.Format("{0}.{1}", key, groupedItemConfiguration.GroupFilterKey)]
                    : dataMergeCallback(key);

                // When the list is empty, the table is left as it is, title and template rows
                // included, so the second round after snippet insertion looks at it again.
                if (!string.IsNullOrEmpty(result))
                {
                    var listItems = result.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                    // Keeps items whose "<base>.<item>.<Filter>" value equals FilterValue,
                    // ignoring case. InvertFilter keeps the items whose value differs instead.
                    if (!string.IsNullOrEmpty(groupedItemConfiguration.Filter))
                    {
                        listItems = groupedItemConfiguration.InvertFilter
                            ? listItems.Where(
                                listItem => !string.Equals(
                                    dataMergeCallback(
                                        PrefixDataSource(string.Format("{0}.{1}.", PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource), listItem),
                                            groupedItemConfiguration.Filter)),
                                    groupedItemConfiguration.FilterValue, StringComparison.CurrentCultureIgnoreCase))
                                .ToArray()
                            : listItems.Where(
                                listItem => string.Equals(
                                    dataMergeCallback(
                                        PrefixDataSource(string.Format("{0}.{1}.", PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource), listItem),
                                            groupedItemConfiguration.Filter)),
                                    groupedItemConfiguration.FilterValue, StringComparison.CurrentCultureIgnoreCase))
                                .ToArray();
                    }


                    // Keeps an item when any of its children under
                    // "<base>.<item>.<ChildDataSource>.ListItems" has a ChildFilter value equal to
                    // ChildFilterValue. When inverted, it keeps an item when any child's value
                    // differs. A null child list counts as no children, so the item is dropped.
                    if (!string.IsNullOrEmpty(groupedItemConfiguration.ChildFilter))
                    {
                        listItems = groupedItemConfiguration.InvertChildFilter
                            ? listItems
                                .Select(item => new { item, childItems = (dataMergeCallback(string.Format("{0}.{1}.{2}.ListItems", PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource), item, groupedItemConfiguration.ChildDataSource)) ?? "").Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries) })
                                .Where(x => x.childItems.Any(
                                    childItem => !string.Equals(
                                        dataMergeCallback(string.Format("{0}.{1}.{2}.{3}.{4}", PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource), x.item, groupedItemConfiguration.ChildDataSource, childItem,
                                            groupedItemConfiguration.ChildFilter)),
                                        groupedItemConfiguration.ChildFilterValue, StringComparison.CurrentCultureIgnoreCase)))
                                .Select(x => x.item)
                                .ToArray()
                            : listItems
                                .Select(item => new { item, childItems = (dataMergeCallback(string.Format("{0}.{1}.{2}.ListItems", PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource), item, groupedItemConfiguration.ChildDataSource)) ?? "").Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries) })
                                .Where(x => x.childItems.Any(
                                    childItem => string.Equals(
                                        dataMergeCallback(string.Format("{0}.{1}.{2}.{3}.{4}", PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource), x.item, groupedItemConfiguration.ChildDataSource, childItem,
                                            groupedItemConfiguration.ChildFilter)),
                                        groupedItemConfiguration.ChildFilterValue, StringComparison.CurrentCultureIgnoreCase)))
                                .Select(x => x.item)
                                .ToArray();
                    }

                    // Groups are ordered by their key with the default string comparer, and items
                    // keep their list order within each group.
                    var groupedItems = listItems
                        .GroupBy(
                            listItem => dataMergeCallback(PrefixDataSource(string.Format("{0}.{1}.", PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource), listItem), groupedItemConfiguration.GroupedDataSource))
                        )
                        .OrderBy(groupedHeader => groupedHeader.Key);

                    foreach (var groupedItem in groupedItems)
                    {
                        var newHeaderRow = header.Clone();
                        // Only the first field whose data source is "GroupHeader" receives the
                        // group key as a fixed value.
                        var groupHeaderMfc = newHeaderRow.GetChildrenOfType<IMergeField>().Select(mf => new MergeFieldConfiguration(mf)).FirstOrDefault(mf => mf.DataSource == "GroupHeader");
                        if (groupHeaderMfc != null)
                        {
                            groupHeaderMfc.Value = groupedItem.Key;
                            groupHeaderMfc.Update();
                        }

                        groupedItemConfiguration.Source.AddRow(newHeaderRow);

                        // Row numbers restart at 1 for each group.
                        var counter = 1;
                        foreach (var listItem in groupedItem)
                        {
                            var newBodyRow = body.Clone();
                            var rowNumberMfc = newBodyRow.GetChildrenOfType<IMergeField>().Select(mf => new MergeFieldConfiguration(mf)).FirstOrDefault(mf => mf.DataSource == "RowNumber");
                            if (rowNumberMfc != null)
                            {
                                rowNumberMfc.Value = counter.ToString();
                                rowNumberMfc.Update();
                            }

                            // Each body row is prefixed with the item's full path. For example,
                            // table prefix "Site.", DataSource "Jobs" and item "12" give
                            // "Site.Jobs.12.".
                            ProcessPrefix(newBodyRow, string.Format("{0}.{1}.", PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource), listItem));

                            groupedItemConfiguration.Source.AddRow(newBodyRow);

                            counter++;
                        }
                    }

                    // New rows were appended after the templates, so removing both templates
                    // leaves only the generated rows. Clearing the title stops the table from
                    // being expanded again.
                    groupedItemConfiguration.Source.RemoveRow(body);
                    groupedItemConfiguration.Source.RemoveRow(header);
                    groupedItemConfiguration.Source.Title = string.Empty;
                }
            }
        }

        /// <summary>
        /// Expands GroupedFilter tables, which produce one copy of the last row for each distinct
        /// GroupField value found at the bottom of a multi-level list. Each copy's nested item
        /// tables then show only the items that lead to that value.
        /// </summary>
        private void ProcessGroupedFilters(Dictionary<string, string> filterImdb, Func<string, string> dataMergeCallback)
        {
            foreach (var config in Document.GetChildrenOfType<ITable>(true)
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("GroupedFilter:"))
                .Select(t => new GroupedFilterConfiguration(t)))
            {
                // A new guid per table keeps this table's filterImdb keys apart from those of any
                // other GroupedFilter table in the same merge.
                var guid = Guid.NewGuid();

                // Levels are separated by "/", and each level is either a list name or
                // "name;listKey". For example, "Sites/Jobs" walks Sites.ListItems and then each
                // site's Jobs.ListItems.
                var levels = config.DataSource.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                var preProcessionFilter = new Dictionary<string, List<string>>();
                // Collects every leaf path and files it under its group value. With Sites "1,2",
                // Sites.1 jobs "7" and Sites.2 jobs "8,9", and statuses Open, Open and Closed, the
                // result is Open → [Sites.1.Jobs.7., Sites.2.Jobs.8.] and Closed →
                // [Sites.2.Jobs.9.].
                PreProcessLevel(preProcessionFilter, dataMergeCallback, config.Prefix, levels, config.GroupField);

                var bodyRow = config.Source.LastRow;
                config.Source.RemoveRow(bodyRow);

                // Groups are visited in key order, so the generated rows appear sorted by group
                // value.
                foreach (var pair in preProcessionFilter.OrderBy(i => i.Key))
                {
                    var key = string.Format("{0}.{1}", guid, pair.Key);
                    ProcessFilteredLevel(key, pair.Value.ToArray(), filterImdb, dataMergeCallback, config.Prefix, levels);

                    var newBodyRow = bodyRow.Clone();
                    config.Source.AddRow(newBodyRow);

                    var groupHeaderMfc = newBodyRow.GetChildrenOfType<IMergeField>().Select(mf => new MergeFieldConfiguration(mf)).FirstOrDefault(mf => mf.DataSource == "GroupHeader");
                    if (groupHeaderMfc != null)
                    {
                        groupHeaderMfc.Value = pair.Key;
                        groupHeaderMfc.Update();
                    }

                    // Nested Items and GroupedItems tables in the new row are tagged with this
                    // group's key, so they read the filtered lists written just above.
                    ProcessFilterTables(newBodyRow, key);
                }

                config.Source.Title = string.Empty;
            }
        }

        /// <summary>
        /// Recursive depth-first walk. At the last level, the leaf path is added to the list for
        /// its groupField value; otherwise each child id extends the prefix to
        /// "&lt;prefix&gt;&lt;level&gt;.&lt;id&gt;." and the walk descends.
        /// </summary>
        private void PreProcessLevel(Dictionary<string, List<string>> filteredItems, Func<string, string> dataMergeCallback, string prefix, string[] levels, string groupField)
        {
            if (!levels.Any())
            {
                var filterResult = dataMergeCallback(PrefixDataSource(prefix, groupField));
                List<string> filterItems;
                if (filteredItems.ContainsKey(filterResult))
                {
                    filterItems = filteredItems[filterResult];
                }
                else
                {
                    filterItems = new List<string>();
                    filteredItems[filterResult] = filterItems;
                }

                filterItems.Add(prefix);

                return;
            }

            var level = levels.First();
            // "Jobs;OpenJobIds" reads its ids from the key OpenJobIds but builds item paths under
            // "Jobs"; a plain "Jobs" reads "Jobs.ListItems".
            var dataSource = level.Contains(";")
                ? level.Substring(0, level.IndexOf(";"))
                : level;
            var listItemsKey = level.Contains(";")
                ? level.Substring(level.IndexOf(";") + 1)
                : string.Format("{0}.ListItems", dataSource);

            var childKey = PrefixDataSource(prefix, listItemsKey);
            var childResult = dataMergeCallback(childKey);
            var childPrefix = childResult.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var s in childPrefix)
            {
                PreProcessLevel(filteredItems, dataMergeCallback, string.Format("{0}{1}.{2}.", prefix, dataSource, s), levels.Skip(1).ToArray(), groupField);
            }
        }

        /// <summary>
        /// Walks the same levels again and, for one group, keeps at each list only the ids that
        /// lead to at least one leaf in that group.
        /// </summary>
        private void ProcessFilteredLevel(string key, string[] filteredItems, Dictionary<string, string> filterImdb, Func<string, string> dataMergeCallback, string prefix, string[] levels)
        {
            if (!levels.Any())
            {
                return;
            }

            var level = levels.First();
            var dataSource = level.Contains(";")
                ? level.Substring(0, level.IndexOf(";"))
                : level;
            var listItemsKey = level.Contains(";")
                ? level.Substring(level.IndexOf(";") + 1)
                : string.Format("{0}.ListItems", dataSource);

            var childKey = PrefixDataSource(prefix, listItemsKey);
            var childResult = dataMergeCallback(childKey);
            var childPrefix = childResult.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            var keep = new List<string>();
            foreach (var s in childPrefix)
            {
                var itemPrefix = string.Format("{0}{1}.{2}.", prefix, dataSource, s);
                // A match means some leaf of this group lies under the item. In the example above,
                // for Closed only site 2 and job 9 are kept.
                if (filteredItems.Any(i => i.StartsWith(itemPrefix)))
                {
                    keep.Add(s);
                }

                ProcessFilteredLevel(key, filteredItems, filterImdb, dataMergeCallback, itemPrefix, levels.Skip(1).ToArray());
            }

            // A list with no surviving id gets no entry, so a table reading that list falls back
            // to the full list from the callback. In the example, Sites.1.Jobs has no entry for
            // Closed.
            if (keep.Any())
            {
                filterImdb[string.Format("{0}{1}.{2}", prefix, listItemsKey, key)] = string.Join(",", keep);
            }
        }

        /// <summary>
        /// Stores the group key on every Items and GroupedItems table found under the row; those
        /// tables then build "&lt;list key&gt;.&lt;filter&gt;" to look up their filterImdb entry.
        /// </summary>
        private void ProcessFilterTables(ITableRow row, string filter)
        {
            foreach (var config in row.GetChildrenOfType<ITable>(true)
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("Items:"))
                .Select(t => new TableConfiguration(t)))
            {
                config.GroupFilterKey = filter;
                config.Update();
            }


            foreach (var config in row.GetChildrenOfType<ITable>(true)
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("GroupedItems:"))
                .Select(t => new GroupedItemsConfiguration(t)))
            {
                config.GroupFilterKey = filter;
                config.Update();
            }
        }

        /// <summary>
        /// Items tables carry a Pass number and are expanded in ascending pass order. The distinct
        /// pass values are collected once, before the first pass starts.
        /// </summary>
        private void ProcessItems(Dictionary<string, string> filterImdb, Func<string, string> dataMergeCallback)
        {
            foreach (var pass in FetchTableConfigurations().Select(tc => tc.Pass).Distinct().OrderBy(p => p))
            {
                ProcessItemsPass(filterImdb, dataMergeCallback, pass);
            }
        }

        /// <summary>
        /// Tables are fetched again for each pass. Each processed table has its title cleared at
        /// the end, so it is not matched in a later pass or in the second round.
        /// </summary>
        private void ProcessItemsPass(Dictionary<string, string> filterImdb, Func<string, string> dataMergeCallback, int pass)
        {
            foreach (var tableConfiguration in FetchTableConfigurations().Where(tc => tc.Pass == pass))
            {
                // A TemplateRow of -1 means the last row; otherwise the row is looked up by that
                // id.
                var templateRow = tableConfiguration.TemplateRow == -1 ? tableConfiguration.Source.LastRow : tableConfiguration.Source.RowById(tableConfiguration.TemplateRow);
                // The template is removed before the table prefix is applied. Static rows such as
                // headings therefore get the table prefix, while template clones get only the full
                // item path added later.
                tableConfiguration.Source.RemoveRow(templateRow);

                ProcessPrefix(tableConfiguration.Source, tableConfiguration.Prefix);

                // Counts inserted rows, so clones go at TemplateRow + offset in list order. With
                // TemplateRow 2 and three items, rows are inserted at 2, 3 and 4.
                var offset = 0;

                var key = !string.IsNullOrEmpty(tableConfiguration.ListItems)
                    ? PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.ListItems)
                    : string.Format("{0}.ListItems", PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.DataSource));
                string result;
                if (!string.IsNullOrEmpty(tableConfiguration.GroupFilterKey) && filterImdb.ContainsKey(string.Format("{0}.{1}", key, tableConfiguration.GroupFilterKey)))
                {
                    result = filterImdb[string.Format("{0}.{1}", key, tableConfiguration.GroupFilterKey)];
                }
                else
                {
                    result = dataMergeCallback(key);
                }

                if (!string.IsNullOrEmpty(result))
                {
                    var listItems = result.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                    if (!string.IsNullOrEmpty(tableConfiguration.Filter))
                    {
                        listItems = tableConfiguration.InvertFilter
                            ? listItems.Where(listItem => !string.Equals(dataMergeCallback(PrefixDataSource(string.Format("{0}.{1}.", PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.DataSource), listItem), tableConfiguration.Filter)), tableConfiguration.FilterValue, StringComparison.CurrentCultureIgnoreCase)).ToArray()
                            : listItems.Where(listItem => string.Equals(dataMergeCallback(PrefixDataSource(string.Format("{0}.{1}.", PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.DataSource), listItem), tableConfiguration.Filter)), tableConfiguration.FilterValue, StringComparison.CurrentCultureIgnoreCase)).ToArray();
                    }

                    // Items are ordered by the value looked up under each item's Sort key;
                    // InvertSort reverses that order after sorting.
                    if (!string.IsNullOrEmpty(tableConfiguration.Sort))
                    {
                        listItems = listItems
                            .OrderBy(listItem => dataMergeCallback(PrefixDataSource(string.Format("{0}.{1}.", PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.DataSource), listItem), tableConfiguration.Sort)))
                            .ToArray();

                        if (tableConfiguration.InvertSort)
                        {
                            listItems = listItems.Reverse().ToArray();
                        }
                    }

                    var counter = 1;
                    // With ItemsPerRow set, several items share one cloned row, and each item
                    // fills the nested table titled "ItemCell:<n>", where n cycles from 1 to
                    // ItemsPerRow.
                    if (tableConfiguration.ItemsPerRow > 0)
                    {
                        // group items per row
                        var itemCounter = 1;
                        ITableRow row = null;
                        foreach (var itemPrefix in listItems)
                        {
                            if (itemCounter == 1 || row == null)
                            {
                                row = templateRow.Clone();

                                if (tableConfiguration.TemplateRow != -1)
                                {
                                    tableConfiguration.Source.InsertRow(tableConfiguration.TemplateRow + offset, row);
                                    offset++;
                                }
                                else
                                {
                                    tableConfiguration.Source.AddRow(row);
                                }
                            }

                            // Row numbers keep counting across rows, so the second row of a
                            // three-per-row layout starts at 4.
                            foreach (var cell in row.GetChildrenOfType<ITable>().Where(t => t.Title == string.Format("ItemCell:{0}", itemCounter)).ToArray())
                            {
                                var rowNumberMfc = cell.GetChildrenOfType<IMergeField>().Select(mf => new MergeFieldConfiguration(mf)).FirstOrDefault(mf => mf.DataSource == "RowNumber");
                                if (rowNumberMfc != null)
                                {
                                    rowNumberMfc.Value = counter.ToString();
                                    rowNumberMfc.Update();
                                }

                                // Without a DataSource, the list entry itself becomes the whole
                                // prefix instead of "<base>.<item>.".
                                ProcessPrefix(cell,
                                    !string.IsNullOrEmpty(tableConfiguration.DataSource)
                                        ? string.Format("{0}.{1}.", PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.DataSource), itemPrefix)
                                        : itemPrefix
                                );
                            }

                            itemCounter = itemCounter == tableConfiguration.ItemsPerRow ? 1 : itemCounter + 1;
                            counter++;
                        }

                        // Removes the unused cells of the last partly filled row. With ItemsPerRow
                        // 3 and five items, itemCounter ends at 3, so ItemCell:3 is removed from
                        // the second row. With six items it ends at 1, and nothing is removed.
                        while (row != null && itemCounter > 1 && itemCounter < tableConfiguration.ItemsPerRow + 1)
                        {
                            foreach (var cell in row.GetChildrenOfType<ITable>().Where(t => t.Title == string.Format("ItemCell:{0}", itemCounter)).ToArray())
                            {
                                cell.OwnerTextBody.Remove(cell);
                            }

                            itemCounter++;
                        }
                    }
                    else
                    {
                        // One clone of the template per item, numbered from 1 in list order and
                        // prefixed with the item path.
                        foreach (var itemPrefix in listItems)
                        {
                            var newRow = templateRow.Clone();
                            var rowNumberMfc = newRow.GetChildrenOfType<IMergeField>().Select(mf => new MergeFieldConfiguration(mf)).FirstOrDefault(mf => mf.DataSource == "RowNumber");
                            if (rowNumberMfc != null)
                            {
                                rowNumberMfc.Value = counter.ToString();
                                rowNumberMfc.Update();
                            }

                            ProcessPrefix(
                                newRow,
                                !string.IsNullOrEmpty(tableConfiguration.DataSource)
                                    ? string.Format("{0}.{1}.", PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.DataSource), itemPrefix)
                                    : itemPrefix
                            );

                            if (tableConfiguration.TemplateRow != -1)
                            {
                                tableConfiguration.Source.InsertRow(tableConfiguration.TemplateRow + offset, newRow);
                                offset++;
                            }
                            else
                            {
                                tableConfiguration.Source.AddRow(newRow);
                            }

                            counter++;
                        }
                    }
                }

                // Cleared even when the list was empty, so such a table is left with its template
                // removed and no rows added.
                tableConfiguration.Source.Title = string.Empty;
            }
        }

        /// <summary>
        /// Lazily evaluated, so every enumeration searches the document as it stands at that
        /// moment.
        /// </summary>
        private IEnumerable<TableConfiguration> FetchTableConfigurations()
        {
            return Document.GetChildrenOfType<ITable>(true)
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("Items:"))
                .Select(t => new TableConfiguration(t));
        }

        /// <summary>
        /// Show tables stay only when their looked-up value matches. With Contains, Value is a
        /// comma list of accepted values; otherwise the match is an exact case-insensitive
        /// comparison. Invert flips the outcome.
        /// </summary>
        private void ProcessShow(Func<string, string> dataMergeCallback)
        {
            foreach (var showConfig in Document.GetChildrenOfType<ITable>()
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("Show:"))
                .Select(t => new ShowConfiguration(t)))
            {
                var result = dataMergeCallback(PrefixDataSource(showConfig.Prefix, showConfig.DataSource));
                var show = showConfig.Contains
                    ? showConfig.Value.Split(new[] { "," }, StringSplitOptions.None).Contains(result, StringComparer.OrdinalIgnoreCase)
                    : string.Equals(showConfig.Value, result, StringComparison.OrdinalIgnoreCase);

                if (showConfig.Invert)
                {
                    show = !show;
                }

                // A hidden table is removed from its owning body. A shown table with
                // PageBreakAfter gets a new page break inserted directly after it.
                if (!show)
                {
                    showConfig.Source.OwnerTextBody.Remove(showConfig.Source);
                }
                else if (showConfig.PageBreakAfter)
                {
                    var index = showConfig.Source.OwnerTextBody.IndexOfChild(showConfig.Source);

                    var pageBreak = Container.Default.Resolve<IPageBreak>();
                    pageBreak.Create(Document);
                    showConfig.Source.OwnerTextBody.Insert(index + 1, pageBreak);
                }
            }
        }

        /// <summary>
        /// Replaces each InsertSnippet field with a copy of a matching snippet table. The return
        /// value, the number of fields found, drives the repeat loop in MergeDocumentAsync.
        /// </summary>
        private int ProcessSnippets(Func<string, string> dataMergeCallback)
        {
            var snippetFields = Document.GetChildrenOfType<IMergeField>().Where(mf => mf.FieldName.StartsWith("InsertSnippet:")).ToArray();
            foreach (var snippetField in snippetFields)
            {
                var config = new SnippetConfiguration(snippetField);

                // The snippet name is looked up through SnippetSource when it is set; when that
                // gives nothing, the configured DataSource is used as the literal name.
                var result = !string.IsNullOrEmpty(config.SnippetSource)
                    ? dataMergeCallback(PrefixDataSource(config.Prefix, config.SnippetSource))
                    : string.Empty;

                if (string.IsNullOrEmpty(result))
                {
                    result = config.DataSource;
                }

                // DataSource "Header" with Context "Invoice" searches for a table titled
                // "Snippet:Header:Context=Invoice".
                var fullSnippetName = string.IsNullOrEmpty(config.Context)
                    ? string.Format("Snippet:{0}", result)
                    : string.Format("Snippet:{0}:Context={1}", result, config.Context);

                // Only the tables listed directly in each snippet document's sections are
                // searched, and the first title match wins.
                var snippet = SnippetDocuments
                    .SelectMany(wd => wd.Sections.SelectMany(s => s.Tables))
                    .FirstOrDefault(t => t.Title == fullSnippetName);

                if (snippet != null)
                {
                    // A copy is inserted, so the same snippet can be used by any number of fields,
                    // each copy taking the field's prefix.
                    snippet = snippet.Clone();

                    ProcessPrefix(snippet, config.Prefix);

                    var paragraph = snippetField.OwnerParagraph;
                    var textBody = paragraph.OwnerTextBody;
                    var index = textBody.IndexOfChild(paragraph);

                    // The copy goes in front of the paragraph holding the field, at body level
                    // rather than inside the paragraph.
                    textBody.Insert(index, snippet);
                }

                // The field is removed whether or not a snippet was found, so an unknown name
                // cannot make the repeat loop run again.
                snippetField.OwnerParagraph.Remove(snippetField);
            }

            return snippetFields.Length;
        }

        /// <summary>
        /// The looked-up value must be a GUID naming a document loaded with LoadSnippetReference.
        /// That document's table titled exactly "Snippet" is copied in front of the field's
        /// paragraph with the field's prefix. In every case the field is then removed.
        /// </summary>
        private void ProcessSnippetReferences(Func<string, string> dataMergeCallback)
        {
            foreach (var snippetReferenceField in Document.GetChildrenOfType<IMergeField>().Where(mf => mf.FieldName.StartsWith("InsertSnippetReference:")))
            {
                var config = new SnippetReferenceConfiguration(snippetReferenceField);
                var result = dataMergeCallback(PrefixDataSource(config.Prefix, config.DataSource));

                Guid guid;
                if (Guid.TryParse(result, out guid))
                {
                    var snippet = SnippetReferenceDocuments.TryGetValue(guid)?.GetChildrenOfType<ITable>(true).FirstOrDefault(t => t.Title == "Snippet");
                    if (snippet != null)
                    {
                        snippet = snippet.Clone();

                        ProcessPrefix(snippet, config.Prefix);

                        var paragraph = snippetReferenceField.OwnerParagraph;
                        var textBody = paragraph.OwnerTextBody;
                        var index = textBody.IndexOfChild(paragraph);

                        textBody.Insert(index, snippet);
                    }
                }

                snippetReferenceField.OwnerParagraph.Remove(snippetReferenceField);
            }
        }

        /// <summary>
        /// Fields are collected into an array first because each one is removed inside the loop.
        /// </summary>
        private async Task ProcessImagesAsync(Func<string, Task<byte[]>> fetchDataCallback)
        {
            var imageFields = Document
                .GetChildrenOfType<IMergeField>(true)
                .Where(mf => mf.FieldName.StartsWith("Picture:"))
                .Select(mf => new ImageFieldConfiguration(mf))
                .ToArray();

            foreach (var imageFieldConfiguration in imageFields)
            {
                try
                {
                    // Binary data comes from fetchDataCallback under the prefixed key, and the
                    // picture is sized to the field's Width and Height. The last argument is the
                    // inverse of ScaleImage.
                    var fetchData = await fetchDataCallback(PrefixDataSource(imageFieldConfiguration.Prefix, imageFieldConfiguration.DataSource));

                    var data = fetchData;
                    var picture = Container.Default.Resolve<IPicture>();
                    await picture.CreateAsync(Document, data, imageFieldConfiguration.Width, imageFieldConfiguration.Height, !imageFieldConfiguration.ScaleImage);

                    var paragraph = imageFieldConfiguration.Source.OwnerParagraph;
                    var index = paragraph.IndexOfChild(imageFieldConfiguration.Source);

                    // The picture is placed just before the field within the same paragraph.
                    paragraph.Insert(index, picture);
                }
                catch
                {
                    // dump - image will not be merged
                }

                // Runs even after a failure, so a field whose image could not be built disappears
                // instead of reaching the final mail merge.
                imageFieldConfiguration.Source.OwnerParagraph.Remove(imageFieldConfiguration.Source);
            }
        }

        /// <summary>
        /// Each field's looked-up value is given to a Signature control of the field's size,
        /// rendered to bytes, and inserted as a picture before the field. Any failure skips the
        /// picture, but the field is still removed.
        /// </summary>
        private async Task ProcessSignaturesAsync(Func<string, string> dataMergeCallback)
        {
            var signatureFields = Document
                .GetChildrenOfType<IMergeField>(true)
                .Where(mf => mf.FieldName.StartsWith("Signature:"))
                .Select(mf => new SignatureFieldConfiguration(mf))
                .ToArray();

            foreach (var signatureFieldConfiguration in signatureFields)
            {
                try
                {
                    var result = dataMergeCallback(PrefixDataSource(signatureFieldConfiguration.Prefix, signatureFieldConfiguration.DataSource));
                    var signatureControl = new Signature(result, signatureFieldConfiguration.Width, signatureFieldConfiguration.Height);

                    var signatureRenderer = Container.Default.Resolve<ISignatureRenderer>();
                    var data = await signatureRenderer.RenderSignatureAsync(signatureControl);

                    var picture = Container.Default.Resolve<IPicture>();
                    await picture.CreateAsync(Document, data, signatureFieldConfiguration.Width, signatureFieldConfiguration.Height, false);

                    var paragraph = signatureFieldConfiguration.Source.OwnerParagraph;
                    var index = paragraph.IndexOfChild(signatureFieldConfiguration.Source);

                    paragraph.Insert(index, picture);
                }
                catch
                {
                    // dump - image will not be merged
                }

                signatureFieldConfiguration.Source.OwnerParagraph.Remove(signatureFieldConfiguration.Source);
            }
        }

        /// <summary>
        /// The looked-up value builds a DamageCheck control, which is rendered to a picture placed
        /// before the field. The field is removed afterwards in every case.
        /// </summary>
        private async Task ProcessDamageCheckAsync(Func<string, string> dataMergeCallback, Func<string, Task<byte[]>> fetchDataCallback)
        {
            var damageCheckFields = Document
                .GetChildrenOfType<IMergeField>(true)
                .Where(mf => mf.FieldName.StartsWith("DamageCheck:"))
                .Select(mf => new DamageCheckFieldConfiguration(mf))
                .ToArray();

            foreach (var damageCheckFieldConfiguration in damageCheckFields)
            {
                try
                {
                    var result = dataMergeCallback(PrefixDataSource(damageCheckFieldConfiguration.Prefix, damageCheckFieldConfiguration.DataSource));
                    var damageCheck = new DamageCheck(result, damageCheckFieldConfiguration.Width, damageCheckFieldConfiguration.Height);

                    // The background image is fetched under "File:" plus the control's remote URL
                    // and stored as base64. A failed or null fetch leaves ImageData unset, and
                    // rendering goes on without it.
                    try
                    {
                        var imageData = await fetchDataCallback(string.Format("File:{0}", damageCheck.RemoteImageUrl));
                        if (imageData != null)
                        {
                            damageCheck.ImageData = Convert.ToBase64String(imageData);
                        }
                    }
                    catch
                    { }

                    var damageCheckRenderer = Container.Default.Resolve<IDamageCheckRenderer>();
                    var data = await damageCheckRenderer.RenderDamageCheckAsync(damageCheck);

                    var picture = Container.Default.Resolve<IPicture>();
                    await picture.CreateAsync(Document, data, damageCheckFieldConfiguration.Width, damageCheckFieldConfiguration.Height, false);

                    var paragraph = damageCheckFieldConfiguration.Source.OwnerParagraph;
                    var index = paragraph.IndexOfChild(damageCheckFieldConfiguration.Source);

                    paragraph.Insert(index, picture);
                }
                catch
                {
                    // dump - image will not be merged
                }

                damageCheckFieldConfiguration.Source.OwnerParagraph.Remove(damageCheckFieldConfiguration.Source);
            }
        }

        /// <summary>
        /// Builds an annotation picture from an image plus a list of markers. Any failure while
        /// reading markers or rendering skips the picture, but the field is still removed.
        /// </summary>
        private async Task ProcessAnnotationAsync(Func<string, string> dataMergeCallback, Func<string, Task<byte[]>> fetchDataCallback)
        {
            var annotationFields = Document
                .GetChildrenOfType<IMergeField>(true)
                .Where(mf => mf.FieldName.StartsWith("Annotation:"))
                .Select(mf => new AnnotationFieldConfiguration(mf))
                .ToArray();

            foreach (var annotationConfiguration in annotationFields)
            {
                try
                {
                    // Marker ids come from ListItems when set, otherwise from
                    // "<DataSource>.ListItems" under the prefix.
                    var result = !string.IsNullOrEmpty(annotationConfiguration.ListItems)
                        ? dataMergeCallback(PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.ListItems))
                        : dataMergeCallback(string.Format("{0}.ListItems", PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource)));

                    // Marker ids are numbered 1, 2, 3 in list order; ToArray runs the selection at
                    // once, so the shared counter is read in that order.
                    var i = 0;
                    var annotationControl = new Annotation
                    {
                        MaxWidth = annotationConfiguration.Width,
                        MaxHeight = annotationConfiguration.Height,
                        LocalImage = dataMergeCallback(string.Format("{0}.LocalImage", PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource))),
                        RemoteImage = dataMergeCallback(string.Format("{0}.RemoteImage", PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource))),
                        ImageLocation = dataMergeCallback(string.Format("{0}.ImageLocation", PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource))),
                        AnnotationMarkers = result.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(
                                li => new Annotation.AnnotationMarker
                                {
                                    Id = (++i).ToString(),
                                    X = double.Parse(
                                        dataMergeCallback(
                                            string.Format("{0}.{1}.X", PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource), li))),
                                    Y =
                                        double.Parse(
                                            dataMergeCallback(string.Format("{0}.{1}.Y", PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource),
                                                li))),
                                    BackgroundColor =
                                        dataMergeCallback(string.Format("{0}.{1}.ReportMarkerColour",
                                            PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource), li)).Default("#D9534F"),
                                    TextColor =
                                        dataMergeCallback(string.Format("{0}.{1}.ReportMarkerForeground",
                                            PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource), li)).Default("#000000")
                                }).ToArray()
                    };

                    var annotation = annotationControl;

                    if (!string.IsNullOrEmpty(annotation.LocalImage))
                    {
                        try
                        {
                            var result1 = await fetchDataCallback(string.Format("File:{0}", annotation.LocalImage));
                            annotation.ImageData = result1;
                        }
                        catch
                        { }
                    }

                    // When both LocalImage and ImageLocation are set, the "Config:" fetch runs
                    // second and replaces the "File:" data if it succeeds. Fetch failures leave
                    // whatever data was already set.
                    if (!string.IsNullOrEmpty(annotation.ImageLocation))
                    {
                        try
                        {
                            var result1 = await fetchDataCallback(string.Format("Config:{0}", annotation.ImageLocation));
                            annotation.ImageData = result1;
                        }
                        catch
                        { }
                    }

                    var annotationRenderer = Container.Default.Resolve<IAnnotationRenderer>();
                    var data = await annotationRenderer.RenderAnnotationAsync(annotation);


                    var picture = Container.Default.Resolve<IPicture>();
                    await picture.CreateAsync(Document, data, annotationConfiguration.Width, annotationConfiguration.Height, false);

                    var paragraph = annotationConfiguration.Source.OwnerParagraph;
                    var index = paragraph.IndexOfChild(annotationConfiguration.Source);

                    paragraph.Insert(index, picture);
                }
                catch
                {
                    // dump - image will not be merged
                }

                annotationConfiguration.Source.OwnerParagraph.Remove(annotationConfiguration.Source);
            }
        }

        /// <summary>
        /// Replaces the address of each merge hyperlink with the looked-up value. A failure leaves
        /// that link's address unchanged.
        /// </summary>
        private void ProcessHyperlinks(Func<string, string> dataMergeCallback)
        {
            foreach (var config in Document.GetChildrenOfType<IHyperlink>(true).Where(h => h.LinkUri?.StartsWith("http://Merge:") ?? false).Select(h => new HyperlinkConfiguration(h)).ToArray())
            {
                try
                {
                    var key = PrefixDataSource(config.Prefix, config.DataSource);
                    var result = dataMergeCallback(key);
                    config.Source.LinkUri = result;
                }
                catch
                {
                    // dump - hyperlink will not be merged
                }
            }
        }

        /// <summary>
        /// Applies colour, bold and italic to plain fields. Each setting names a data key, so the
        /// formatting can differ per row or per item.
        /// </summary>
        private void ProcessMergeFieldFormatting(Func<string, string> dataMergeCallback)
        {
            foreach (var config in Document.GetChildrenOfType<IMergeField>()
                .Where(mf => !mf.FieldName.StartsWith("InsertSnippet:")
                        && !mf.FieldName.StartsWith("InsertSnippetReference:")
                        && !mf.FieldName.StartsWith("Picture:")
                        && !mf.FieldName.StartsWith("Signature:")
                        && !mf.FieldName.StartsWith("DamageCheck:")
                        && !mf.FieldName.StartsWith("Annotation:")
                        && !mf.FieldName.StartsWith("Cell:"))
                .Select(mf => new MergeFieldConfiguration(mf))
                .ToArray())
            {
                string output;

                // The foreground is changed only when the looked-up colour value is non-empty.
                if (!string.IsNullOrEmpty(config.Foreground))
                {
                    output = dataMergeCallback(PrefixDataSource(config.Prefix, config.Foreground));
                    if (!string.IsNullOrEmpty(output))
                    {
                        config.SetForeground(output);
                    }
                }

                bool b;
                // Bold and italic change only when the looked-up value parses as a boolean such as
                // "true" or "False"; any other value leaves the font as it was.
                if (!string.IsNullOrEmpty(config.IsBold) && bool.TryParse(dataMergeCallback(PrefixDataSource(config.Prefix, config.IsBold)), out b))
                {
                    config.SetBold(b);
                }

                if (!string.IsNullOrEmpty(config.IsItalic) && bool.TryParse(dataMergeCallback(PrefixDataSource(config.Prefix, config.IsItalic)), out b))
                {
                    config.SetItalic(b);
                }
            }
        }

        /// <summary>
        /// Cell fields name keys whose values set the text and background colours of the containing
        /// cell; an empty value leaves that colour unchanged.
        /// </summary>
        private void ProcessCellFields(Func<string, string> dataMergeCallback)
        {
            foreach (var config in Document.GetChildrenOfType<IMergeField>(true)
                .Where(mf => mf.FieldName.StartsWith("Cell:"))
                .Select(mf => new CellFieldConfiguration(mf))
                .ToArray())
            {
                string output;

                if (!string.IsNullOrEmpty(config.Foreground))
                {
                    output = dataMergeCallback(PrefixDataSource(config.Prefix, config.Foreground));
                    if (!string.IsNullOrEmpty(output))
                    {
                        config.SetCellForeground(output);
                    }
                }

                if (!string.IsNullOrEmpty(config.Background))
                {
                    output = dataMergeCallback(PrefixDataSource(config.Prefix, config.Background));
                    if (!string.IsNullOrEmpty(output))
                    {
                        config.SetCellBackground(output);
                    }
                }
            }
        }
    }
}
