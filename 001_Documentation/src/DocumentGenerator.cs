/*
 * Fills a template document from keyed string data and saves it in its native format or as PDF.
 * Callers register concrete types with the static container, create a generator, load the template
 * and any snippet documents, then call MergeDocumentAsync and save. The merge finds tables by
 * title markers such as Items: and fields by name markers such as Picture:, and parses each into a
 * configuration with a data path, a prefix and a context. Repeated rows push dotted entry paths
 * like Lines.L1. into their content, and PrefixDataSource joins those prefixes with relative or
 * absolute paths.
 */
using Syncfusion.Pdf;
using Syncfusion.DocIORenderer;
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
    /// <summary>
    /// Holds the template being filled plus two pools of loaded snippet documents. Merging rewrites
    /// Document in place: it clears processed table titles and removes marker fields as it goes.
    /// </summary>
    public class DocumentGenerator
    {
        /// <summary>
        /// Registers the concrete types the container hands out later. The constructor resolves
        /// IDocument, and the merge passes resolve IPicture, IPageBreak and the three renderers, so
        /// this must run before any generator is created or merged.
        /// </summary>
        static public void Initialise<TDocument, TPicture, TPageBreak, TSignatureRenderer, TDamageCheckRenderer, TAnnotationRenderer>() 
            where TDocument : IDocument 
            where TPicture : IPicture
            where TPageBreak : IPageBreak
            where TSignatureRenderer : ISignatureRenderer
            where TDamageCheckRenderer : IDamageCheckRenderer
            where TAnnotationRenderer : IAnnotationRenderer
        {
            // Every registration goes to Container.Default, the single static container that all
            // Resolve calls in this class use.
            Container.Default.Register<IDocument, TDocument>();
            Container.Default.Register<IPicture, TPicture>();
            Container.Default.Register<IPageBreak, TPageBreak>();
            Container.Default.Register<ISignatureRenderer, TSignatureRenderer>();
            Container.Default.Register<IDamageCheckRenderer, TDamageCheckRenderer>();
            Container.Default.Register<IAnnotationRenderer, TAnnotationRenderer>();
        }

        /// <summary>
        /// Resolves a fresh IDocument for the main template. Both snippet collections start empty
        /// and are filled only by the LoadSnippet methods.
        /// </summary>
        public DocumentGenerator()
        {
            Document = Container.Default.Resolve<IDocument>();
            SnippetDocuments = new List<IDocument>();
            SnippetReferenceDocuments = new Dictionary<Guid, IDocument>();
        }

        /// <summary>
        /// Wraps the bytes in a MemoryStream that is disposed after loading. The result is whatever
        /// the document's own loader reports.
        /// </summary>
        public bool Load(byte[] template)
        {
        	using(MemoryStream docStream = new MemoryStream(template))
        	{
        		return LoadFromStream(docStream); 
        	}
        }
        
        public bool LoadFromStream(Stream stream)
        {
            return Document.LoadFromStream(stream);
        }
        
        /// <summary>
        /// Loads a named-snippet source from bytes. Its tables titled Snippet:Name become
        /// candidates for InsertSnippet fields during the merge.
        /// </summary>
        public bool LoadSnippet(byte[] template)
        {
            using(MemoryStream docStream = new MemoryStream(template))
        	{
                return LoadSnippetFromStream(docStream); 
        	}
        }

        /// <summary>
        /// Each snippet source gets its own IDocument instance. A failed load is discarded rather
        /// than added, so SnippetDocuments only holds documents that loaded.
        /// </summary>
        public bool LoadSnippetFromStream(Stream stream)
        {
            var snippet = Container.Default.Resolve<IDocument>();
            bool success = snippet.LoadFromStream(stream);
            if(success)
            {
                // Order matters: ProcessSnippets takes the first table with a matching title
                // across SnippetDocuments in load order, so an earlier snippet wins over a later
                // one with the same title.
                SnippetDocuments.Add(snippet);
            }
            return success;
        }
        
        /// <summary>
        /// Loads a document that InsertSnippetReference fields address by Guid rather than by name.
        /// </summary>
        public bool LoadSnippetReference(Guid id, byte[] template)
        {
            using(MemoryStream docStream = new MemoryStream(template))
        	{
                return LoadSnippetReferenceFromStream(id, docStream); 
        	}
        }

        public bool LoadSnippetReferenceFromStream(Guid id, Stream stream)
        {
            var snippetReference = Container.Default.Resolve<IDocument>();
            bool success = snippetReference.LoadFromStream(stream);
            if(success)
            {
                // Uses indexer assignment, so loading again with the same id replaces the earlier
                // document instead of throwing.
                SnippetReferenceDocuments[id] = snippetReference;
            }
            return success;
        }

        /// <summary>
        /// Returns the saved bytes, or null when SaveToStream reports false.
        /// </summary>
        public byte[] Save()
        {
            using (MemoryStream docStream = new MemoryStream())
            {
                if (SaveToStream(docStream))
                {
                    return docStream.ToArray();
                }
            }
            return null;
        }

        /// <summary>
        /// Delegates to the document's own save; any exception from it reaches the caller.
        /// </summary>
        public bool SaveToStream(Stream stream)
        {
            try
            {
                return Document.SaveToStream(stream);
            }
            catch(Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Same shape as Save, but renders through the document's PDF export; returns null when the
        /// export reports failure.
        /// </summary>
        public byte[] SaveToPdf()
        {
            using (MemoryStream docStream = new MemoryStream())
            {
                if (SaveToPdfStream(docStream))
                {
                    return docStream.ToArray();
                }
            }
            return null;
        }

        public bool SaveToPdfStream(Stream stream)
        {
            return Document.SaveToPdfStream(stream);
        }
        
        #region MergeDocument

        /// <summary>
        /// Dictionary overloads: text lookups return the stored string, and a null lookup result
        /// becomes an empty string. Binary fetches (Picture paths and the File: and Config: keys
        /// used by damage checks and annotations) base64-decode the stored string. If that lookup
        /// yields null or non-base64 text, Convert.FromBase64String throws, and the image and
        /// renderer passes catch it.
        /// </summary>
        public async Task MergeDocumentAsync(IDictionary<string, string> data)
        {
            await MergeDocumentAsync(
                k => data.TryGetValue(k) ?? string.Empty,
                async k => Convert.FromBase64String(data.TryGetValue(k)),
                string.Empty,
                string.Empty
            );
        }

        /// <summary>
        /// The prefix is appended to the Prefix of matching elements before any data is read. For
        /// example, prefix Order. makes a field with DataSource Total read Order.Total.
        /// </summary>
        public async Task MergeDocumentAsync(IDictionary<string, string> data, string prefix)
        {
            await MergeDocumentAsync(
                k => data.TryGetValue(k) ?? string.Empty,
                async k => Convert.FromBase64String(data.TryGetValue(k)),
                prefix,
                string.Empty
            );
        }
        
        /// <summary>
        /// documentContext limits the merge to elements whose configuration carries exactly that
        /// context string.
        /// </summary>
        public async Task MergeDocumentAsync(IDictionary<string, string> data, string prefix, string documentContext)
        {
            await MergeDocumentAsync(
                k => data.TryGetValue(k) ?? string.Empty,
                async k => Convert.FromBase64String(data.TryGetValue(k)),
                prefix,
                documentContext
            );
        }

        /// <summary>
        /// Same as the plain dictionary overload, except binary data comes from fetchDataCallback.
        /// It receives the prefixed path of a Picture field, or a key of the form File:... or
        /// Config:....
        /// </summary>
        public async Task MergeDocumentAsync(IDictionary<string, string> data, Func<string, Task<byte[]>> fetchDataCallback)
        {
            await MergeDocumentAsync(
                k => data.TryGetValue(k) ?? string.Empty, 
                fetchDataCallback,
                string.Empty,
                string.Empty
            );
        }

        public async Task MergeDocumentAsync(IDictionary<string, string> data, Func<string, Task<byte[]>> fetchDataCallback, string prefix)
        {
            await MergeDocumentAsync(
                k => data.TryGetValue(k) ?? string.Empty, 
                fetchDataCallback,
                prefix,
                string.Empty
            );
        }
        
        public async Task MergeDocumentAsync(IDictionary<string, string> data, Func<string, Task<byte[]>> fetchDataCallback, string prefix, string documentContext)
        {
            await MergeDocumentAsync(
                k => data.TryGetValue(k) ?? string.Empty, 
                fetchDataCallback,
                prefix,
                documentContext
            );
        }

        /// <summary>
        /// Callback overloads without a fetch callback reuse dataMergeCallback for binary data and
        /// base64-decode its answer. A non-base64 answer throws FormatException inside the image
        /// passes, where it is caught and the field is dropped without a picture.
        /// </summary>
        public async Task MergeDocumentAsync(Func<string, string> dataMergeCallback)
        {
            await MergeDocumentAsync(
                dataMergeCallback,
                async (k) => Convert.FromBase64String(dataMergeCallback(k)),
                string.Empty,
                string.Empty
            );
        }
        
        public async Task MergeDocumentAsync(Func<string, string> dataMergeCallback, string prefix)
        {
            await MergeDocumentAsync(
                dataMergeCallback,
                async (k) => Convert.FromBase64String(dataMergeCallback(k)),
                prefix,
                string.Empty
            );
        }
        
        public async Task MergeDocumentAsync(Func<string, string> dataMergeCallback, string prefix, string documentContext)
        {
            await MergeDocumentAsync(
                dataMergeCallback,
                async (k) => Convert.FromBase64String(dataMergeCallback(k)),
                prefix,
                documentContext
            );
        }

        public async Task MergeDocumentAsync(Func<string, string> dataMergeCallback, Func<string, Task<byte[]>> fetchDataCallback)
        {
            await MergeDocumentAsync(
                dataMergeCallback, 
                fetchDataCallback, 
                string.Empty, 
                string.Empty
            );
        }

        /// <summary>
        /// Core merge; the pass order is load-bearing. Prefixes are pushed in first. Grouped
        /// filters run before grouped items and items because they fill filterImdb and stamp
        /// GroupFilterKey on nested tables. Snippets and snippet references can add new tables and
        /// fields, so all three table passes run a second time after them. Show and checkbox passes
        /// precede the image and renderer passes. Formatting precedes the final mail merge, and the
        /// table of contents is updated last.
        /// </summary>
        public async Task MergeDocumentAsync(Func<string, string> dataMergeCallback, Func<string, Task<byte[]>> fetchDataCallback, string prefix, string documentContext)
        {
            // Per-merge store of precomputed filtered lists, keyed by list path plus a
            // Guid-and-group suffix. ProcessFilteredLevel writes it; the grouped-items and items
            // passes read it, and it is shared by both rounds of table passes.
            Dictionary<string, string> filterImdb = new Dictionary<string, string>();

            // Configurations are matched by exact string equality on DocumentContext, so a null
            // argument is normalised to empty before any comparison.
            documentContext = documentContext ?? string.Empty;
            
            // The passes below select only elements whose DocumentContext equals the requested
            // one; elements with a different context are left untouched by this call.
            ProcessPrefix(Document, prefix, documentContext);
            
            //merge groupfilters
            ProcessGroupedFilters(filterImdb, dataMergeCallback, documentContext);

            //merge groupeditemcontents
            ProcessGroupedItems(filterImdb, dataMergeCallback, documentContext);

            //merge itemscontents
            ProcessItems(filterImdb, dataMergeCallback, documentContext);

            //add snippets
            int snippetIterations = 0;
            // Snippets are expanded repeatedly because an inserted snippet table may itself
            // contain InsertSnippet fields. ProcessSnippets returns how many fields it found, so
            // the loop stops after the first pass that finds none.
            while (ProcessSnippets(dataMergeCallback, documentContext) > 0)
            {
                snippetIterations++;
                // Guards against snippets that keep inserting each other: after 101 passes that
                // each still found fields, the merge aborts with an exception.
                if (snippetIterations > 100)
                {
                    throw new Exception("More than 100 snippet iterations");
                }
            }

            //add snippetreferences
            ProcessSnippetReferences(dataMergeCallback, documentContext);

            //merge groupfilters
            ProcessGroupedFilters(filterImdb, dataMergeCallback, documentContext);

            //merge groupeditemcontents
            ProcessGroupedItems(filterImdb, dataMergeCallback, documentContext);

            //merge itemscontents
            ProcessItems(filterImdb, dataMergeCallback, documentContext);

            //process shows
            ProcessShow(dataMergeCallback, documentContext);
            
            //process checkboxes
            ProcessCheckboxes(dataMergeCallback, documentContext);
            
            //merge images
            await ProcessImagesAsync(fetchDataCallback, documentContext);
            
            //merge signature
            await ProcessSignaturesAsync(dataMergeCallback, documentContext);

            //merge damage check
            await ProcessDamageCheckAsync(dataMergeCallback, fetchDataCallback, documentContext);

            //merge annotations
            await ProcessAnnotationAsync(dataMergeCallback, fetchDataCallback, documentContext);
            
            //merge hyperlinks
            ProcessHyperlinks(dataMergeCallback, documentContext);

            //merge cells
            ProcessCellFields(dataMergeCallback, documentContext);

            //merge formatting
            ProcessMergeFieldFormatting(dataMergeCallback, documentContext);

            //merge data fields
            MergeFields(dataMergeCallback, documentContext);

            //update table of contents
            UpdateTableOfContents();
        }
        #endregion

        /// <summary>
        /// Forwards the password to the wrapped main document only; the snippet documents are not
        /// touched.
        /// </summary>
        public void ProtectDocument(string password)
        {
            Document.ProtectDocument(password);
        }

        /// <summary>
        /// Appends a prefix to the Prefix of every matching-context Items, GroupedItems and Show
        /// table, and of plain and special merge fields, checkboxes, merge hyperlinks and cell
        /// fields under entity. GroupedFilter tables are not prefixed here. It runs on the whole
        /// Document at the start and on cloned rows, item cells and snippet copies, which is how an
        /// entry path such as Lines.L1. reaches the fields of a repeated row. The prefix is
        /// appended to any existing Prefix rather than replacing it.
        /// </summary>
        private void ProcessPrefix(ICompositeEntity entity, string prefix, string documentContext)
        {
            // Items tables are recognised only by a title starting with Items:. Tables whose title
            // a pass has already cleared no longer match, so finished tables are not prefixed
            // again.
            foreach (TableConfiguration itemTable in entity.GetChildrenOfType<ITable>()
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("Items:"))
                .Select(t => new TableConfiguration(t))
                .Where(t => t.DocumentContext == documentContext))
            {
                itemTable.Prefix += prefix;
                itemTable.Update();
            }

            foreach (GroupedItemsConfiguration groupedItemTable in entity.GetChildrenOfType<ITable>()
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("GroupedItems:"))
                .Select(t => new GroupedItemsConfiguration(t))
                .Where(t => t.DocumentContext == documentContext))
            {
                groupedItemTable.Prefix += prefix;
                groupedItemTable.Update();
            }
            
            // Show tables carry a data path too, so a Show table inside a repeated row tests that
            // entry's value.
            foreach (ShowConfiguration showTable in entity.GetChildrenOfType<ITable>()
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("Show:"))
                .Select(t => new ShowConfiguration(t))
                .Where(t => t.DocumentContext == documentContext))
            {
                showTable.Prefix += prefix;
                showTable.Update();
            }
            //merge fields

            foreach (MergeFieldConfiguration field in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => !mf.FieldName.StartsWith("InsertSnippet:")
                             && !mf.FieldName.StartsWith("InsertSnippetReference:") 
                             && !mf.FieldName.StartsWith("Picture:") 
                             && !mf.FieldName.StartsWith("Signature:") 
                             && !mf.FieldName.StartsWith("DamageCheck:")
                             && !mf.FieldName.StartsWith("Annotation:")
                             && !mf.FieldName.StartsWith("Cell:"))
                .Select(mf => new MergeFieldConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext).ToArray())
            {
                // Plain merge fields are everything not claimed by a special name prefix. The
                // special kinds are handled by their own loops below, each parsed by its own
                // configuration class.
                field.Prefix += prefix;
                field.Update();
            }

            //image fields

            foreach (ImageFieldConfiguration field in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("Picture:"))
                .Select(mf => new ImageFieldConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext).ToArray())
            {
                // Picture fields keep their own prefix so ProcessImagesAsync resolves the image
                // path relative to the repeated entry.
                field.Prefix += prefix;
                field.Update();
            }

            //signature fields

            foreach (SignatureFieldConfiguration field in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("Signature:"))
                .Select(mf => new SignatureFieldConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext).ToArray())
            {
                // Signature fields are prefixed the same way, for ProcessSignaturesAsync.
                field.Prefix += prefix;
                field.Update();
            }

            //damage check fields

            foreach (DamageCheckFieldConfiguration field in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("DamageCheck:"))
                .Select(mf => new DamageCheckFieldConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext).ToArray())
            {
                // Damage check fields are prefixed the same way, for ProcessDamageCheckAsync.
                field.Prefix += prefix;
                field.Update();
            }

            foreach (AnnotationFieldConfiguration field in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("Annotation:"))
                .Select(mf => new AnnotationFieldConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext).ToArray())
            {
                // Annotation fields need the prefix because their list and image paths are all
                // built from the prefixed DataSource.
                field.Prefix += prefix;
                field.Update();
            }

            foreach (SnippetConfiguration field in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("InsertSnippet:"))
                .Select(mf => new SnippetConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext)
                .ToArray())
            {
                // InsertSnippet fields not yet expanded receive the prefix now. ProcessSnippets
                // later pushes the field's Prefix into the copied snippet, so a snippet inserted
                // inside a row inherits the row's entry path.
                field.Prefix += prefix;
                field.Update();
            }
            
            foreach (SnippetReferenceConfiguration field in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("InsertSnippetReference:"))
                .Select(mf => new SnippetReferenceConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext)
                .ToArray())
            {
                // InsertSnippetReference fields are prefixed the same way, so both the Guid lookup
                // and the copied reference content resolve per entry.
                field.Prefix += prefix;
                field.Update();
            }
            
            //checkboxes

            foreach (CheckboxConfiguration cb in entity.GetChildrenOfType<ICheckBox>()
                .Select(c => new CheckboxConfiguration(c))
                .Where(cb => cb.DocumentContext == documentContext).ToArray())
            {
                // Checkboxes are taken here without a name filter, unlike ProcessCheckboxes, which
                // skips unnamed ones.
                cb.Prefix += prefix;
                cb.Update();
            }

            //hyperlinks

            foreach (HyperlinkConfiguration hyperlink in entity.GetChildrenOfType<IHyperlink>()
                .Where(h => h.LinkUri?.StartsWith("http://Merge:")?? false)
                .Select(h => new HyperlinkConfiguration(h))
                .Where(t => t.DocumentContext == documentContext).ToArray())
            {
                hyperlink.Prefix += prefix;
                hyperlink.Update();
            }

            //cell fields

            foreach (CellFieldConfiguration field in entity.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("Cell:"))
                .Select(mf => new CellFieldConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext).ToArray())
            {
                // Cell fields get the prefix so their colour paths read the entry's values.
                field.Prefix += prefix;
                field.Update();
            }
        }

        /// <summary>
        /// Produces the text value of one merge field during mail merge. key is the raw field name,
        /// parsed into a MergeFieldConfiguration. A literal Value on the field wins; otherwise the
        /// prefixed DataSource is looked up. A Suffix turns the result into a list of ids whose
        /// properties are looked up and joined, a DateFormat reformats dates, and Default applies
        /// only when nothing else produced text.
        /// </summary>
        private string PrefixedDataMergeCallback(string key, Func<string, string> dataMergeCallback)
        {
            MergeFieldConfiguration mergeField = new MergeFieldConfiguration(key);
            // Example: with Prefix Order.Lines.L1., DataSource Qty looks up Order.Lines.L1.Qty,
            // while DataSource ../Total looks up Order.Total, as traced in PrefixDataSource.
            string val = !string.IsNullOrEmpty(mergeField.Value) 
                ? mergeField.Value 
                : dataMergeCallback(PrefixDataSource(mergeField.Prefix, mergeField.DataSource));

            if (!string.IsNullOrEmpty(mergeField.Suffix) && !string.IsNullOrEmpty(val))
            {
                // Example: val A, B with Suffix Name gives lookups A.Name and B.Name, joined with
                // comma and space. Each id becomes the prefix, so the field's own Prefix is not
                // applied here, and a Suffix starting with / or ../ resolves against the id.
                IEnumerable<string> values = val
                    .Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => s.Trim())
                    .Select(i => dataMergeCallback(PrefixDataSource(i + ".", mergeField.Suffix)));
                if (!string.IsNullOrEmpty(mergeField.DateFormat))
                {
                    // Underscores in DateFormat stand for colons, so HH_mm formats as HH:mm. Each
                    // looked-up value goes through the DateTimeFormat extension with en-GB
                    // culture.
                    values = values.Select(v => v.DateTimeFormat(mergeField.DateFormat.Replace("_", ":"), EnGbCultureInfo));
                }
                val = string.Join(", ", values);
            }
            else
            {
                // DateTime.TryParse uses the current culture; text that does not parse as a date
                // is left unchanged.
                if (!string.IsNullOrEmpty(mergeField.DateFormat) && DateTime.TryParse(val, out DateTime date))
                {
                    val = date.ToString(mergeField.DateFormat.Replace("_", ":"), EnGbCultureInfo);
                }
            }

            // Default applies only when the result is null or empty and the field has no literal
            // Value, so a literal Value is never replaced by Default.
            if (string.IsNullOrEmpty(val) && !string.IsNullOrEmpty(mergeField.Default) && string.IsNullOrEmpty(mergeField.Value))
            {
                val = mergeField.Default;
            }
            
            return val;
        }

        /// <summary>
        /// A fixed culture for date output, so formatting does not follow the machine's current
        /// culture.
        /// </summary>
        private static readonly CultureInfo EnGbCultureInfo = new CultureInfo("en-GB");

        /// <summary>
        /// Resolves a data path against a dotted prefix. A leading / makes the path absolute: the
        /// slashes are trimmed and the prefix is dropped, so /Customer.Name under Order. yields
        /// Customer.Name. Each leading ../ strips the last two dot-terminated segments of the
        /// prefix, which are a collection name and an entry key. Otherwise the two are concatenated
        /// as they are, which is why prefixes built in this class end with a dot.
        /// </summary>
        private static string PrefixDataSource(string prefix, string dataSource)
        {
            if (dataSource.StartsWith("/"))
            {
                dataSource = dataSource.TrimStart('/');
                prefix = string.Empty;
            }
            
            while (dataSource.StartsWith("../"))
            {
                dataSource = dataSource.Substring(3);
                // Example: prefix Order.Lines.L1. with ../Total becomes Order., giving
                // Order.Total. The pattern needs at least one dot-terminated segment before the
                // last two, so a two-segment prefix such as Lines.L1., or an empty one, does not
                // match and stays unchanged.
                prefix = Regex.Replace(prefix, @"^(?<Prefix>.*\.)(?<Suffix>[^\.]*\.[^\.]*\.)$", "${Prefix}");
            }

            return prefix + dataSource;
        }

        /// <summary>
        /// Sets checkbox state from data; only named checkboxes in the requested context are
        /// considered. Contains lists the accepted data values on the checkbox itself.
        /// AllowContains treats the data value as a comma list that must include the checkbox's
        /// Value. Otherwise the data value must equal Value. Every comparison ignores case.
        /// </summary>
        private void ProcessCheckboxes(Func<string, string> dataMergeCallback, string documentContext)
        {
            foreach (CheckboxConfiguration cb in Document.GetChildrenOfType<ICheckBox>(true)
                .Where(cb => !string.IsNullOrEmpty(cb.Name))
                .Select(cb => new CheckboxConfiguration(cb))
                .Where(cb => cb.DocumentContext == documentContext))
            {
                string value = dataMergeCallback(PrefixDataSource(cb.Prefix, cb.DataSource));
                if (!string.IsNullOrEmpty(cb.Contains))
                {
                    // The Contains text is split on commas without trimming. A list written as A,
                    // B therefore accepts A, and B only with its leading space.
                    cb.Source.Checked = cb.Contains.Split(new[] { "," }, StringSplitOptions.None).Contains(value, StringComparer.OrdinalIgnoreCase);
                }
                else if (cb.AllowContains)
                {
                    // Here the data side is trimmed, so a data value of A, B checks a box whose
                    // Value is B.
                    string[] values = value.Split(new[] { "," }, StringSplitOptions.None).Select(v => v.Trim()).ToArray();
                    cb.Source.Checked = values.Contains(cb.Value, StringComparer.OrdinalIgnoreCase);
                }
                else
                {
                    cb.Source.Checked = string.Equals(cb.Value, value, StringComparison.OrdinalIgnoreCase);
                }
            }
        }
        
        /// <summary>
        /// Final text and image merge, delegated to the document's mail merge with two callbacks.
        /// Image fields get a stream decoded by OnMergeImageField. Text fields go through
        /// PrefixedDataMergeCallback, whose result is passed to the Default extension with a single
        /// space.
        /// </summary>
        private void MergeFields(Func<string, string> dataMergeCallback, string documentContext)
        {
            // merge data fields
            Document.ExecuteMailMerge(
                key => OnMergeImageField(dataMergeCallback, key),
                k => PrefixedDataMergeCallback(k, dataMergeCallback).Default(" "),
                documentContext);
        }

        /// <summary>
        /// Runs as the last step of the merge, after all content has been inserted.
        /// </summary>
        private void UpdateTableOfContents()
        {
            Document.UpdateTableOfContents();
        }
        
        /// <summary>
        /// Image callback for mail merge: the field name is looked up as given, without prefix
        /// handling, and the answer is base64-decoded into a new stream. Any failure, including a
        /// null or non-base64 answer, yields null instead of an exception.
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
        /// Expands GroupedItems tables. The penultimate row is the group-header template and the
        /// last row is the item template. Entries are read, optionally filtered, then grouped by
        /// the value at GroupedDataSource and ordered by it. Each group gets a cloned header row
        /// followed by one cloned item row per entry, all appended after the templates, and both
        /// templates are removed at the end.
        /// </summary>
        private void ProcessGroupedItems(Dictionary<string, string> filterImdb, Func<string, string> dataMergeCallback, string documentContext)
        {
            foreach (GroupedItemsConfiguration groupedItemConfiguration in Document.GetChildrenOfType<ITable>(true)
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("GroupedItems:"))
                .Select(t => new GroupedItemsConfiguration(t))
                .Where(t => t.DocumentContext == documentContext))
            {
                // Both template rows are captured before any row is added, because AddRow changes
                // which row is last.
                ITableRow penultimateRow = groupedItemConfiguration.Source.PenultimateRow;
                ITableRow lastRow = groupedItemConfiguration.Source.LastRow;

                // The list path is ListItems under the prefix when set, else DataSource.ListItems;
                // for example, Prefix Order. and DataSource Lines give Order.Lines.ListItems.
                string listItems = !string.IsNullOrEmpty(groupedItemConfiguration.ListItems) 
                    ? PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.ListItems) 
                    : PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource) + ".ListItems";

                // A GroupFilterKey stamped by ProcessFilterTables swaps in the filtered list that
                // ProcessGroupedFilters stored under listPath.key. If that entry is absent, the
                // full list is fetched from data.
                string list = !string.IsNullOrEmpty(groupedItemConfiguration.GroupFilterKey) && filterImdb.ContainsKey(listItems + "." + groupedItemConfiguration.GroupFilterKey)
                    ? filterImdb[listItems + "." + groupedItemConfiguration.GroupFilterKey]
                    : dataMergeCallback(listItems);
                
                // With an empty list nothing is added or removed and the title stays, so the
                // second round of table passes in MergeDocumentAsync selects this table again.
                if (!string.IsNullOrEmpty(list))
                {
                    string[] items = list.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries);
                    if (!string.IsNullOrEmpty(groupedItemConfiguration.Filter))
                    {
                        if (groupedItemConfiguration.InvertFilter)
                        {
                            // Filter is resolved per entry. For entry L1 with Prefix Order.,
                            // DataSource Lines and Filter Status, the lookup is
                            // Order.Lines.L1.Status, compared case-insensitively with FilterValue.
                            // The inverted form keeps entries that do not match.
                            items = items.Where(listItem => !string.Equals(dataMergeCallback(PrefixDataSource(PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource) + "." + listItem + ".", groupedItemConfiguration.Filter)), groupedItemConfiguration.FilterValue, StringComparison.CurrentCultureIgnoreCase)).ToArray();
                        }
                        else
                        {
                            items = items.Where(listItem => string.Equals(dataMergeCallback(PrefixDataSource(PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource) + "." + listItem + ".", groupedItemConfiguration.Filter)), groupedItemConfiguration.FilterValue, StringComparison.CurrentCultureIgnoreCase)).ToArray();
                        }
                    }

                    if (!string.IsNullOrEmpty(groupedItemConfiguration.ChildFilter))
                    {
                        // ChildFilter keeps an entry when at least one child listed under
                        // Entry.ChildDataSource.ListItems has ChildFilter equal to
                        // ChildFilterValue. The inverted branch keeps it when at least one child
                        // differs, so an entry with no children is dropped in both branches.
                        if (groupedItemConfiguration.InvertChildFilter)
                        {
                            items = items.Select(item => new
                                {
                                    item, 
                                    children = (dataMergeCallback(PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource) + "." + item + "." + groupedItemConfiguration.ChildDataSource  + ".ListItems") ?? "")
                                        .Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries)
                                })
                                .Where(c => c.children.Any(childItem => !string.Equals(dataMergeCallback(PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource) + "." + c.item + "." + groupedItemConfiguration.ChildDataSource + "." + childItem + "." + groupedItemConfiguration.ChildFilter), groupedItemConfiguration.ChildFilterValue, StringComparison.CurrentCultureIgnoreCase)))
                                .Select(c => c.item)
                                .ToArray();
                        }
                        else
                        {
                            items = items.Select(item => new
                                {
                                    item, 
                                    children = (dataMergeCallback(PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource) + "." + item + "." + groupedItemConfiguration.ChildDataSource  + ".ListItems") ?? "")
                                        .Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries)
                                })
                                .Where(c => c.children.Any(childItem => string.Equals(dataMergeCallback(PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource) + "." + c.item + "." + groupedItemConfiguration.ChildDataSource + "." + childItem + "." + groupedItemConfiguration.ChildFilter), groupedItemConfiguration.ChildFilterValue, StringComparison.CurrentCultureIgnoreCase)))
                                .Select(c => c.item)
                                .ToArray();
                        }
                    }

                    // Entries with equal GroupedDataSource values share one header, and groups are
                    // sorted by that value with the default string comparer.
                    var groupedList = items.GroupBy(listItem => dataMergeCallback(PrefixDataSource(PrefixDataSource(
                        groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource) + "." + listItem + ".",
                        groupedItemConfiguration.GroupedDataSource))).OrderBy(groupedHeader => groupedHeader.Key);

                    foreach (var group in groupedList)
                    {
                        ITableRow headerRow = penultimateRow.Clone();
                        // Only a GroupHeader field in the requested context receives the group
                        // value, as a literal Value. PrefixedDataMergeCallback later returns that
                        // Value instead of doing a data lookup.
                        MergeFieldConfiguration mergeField = headerRow.GetChildrenOfType<IMergeField>().Select(mf => new MergeFieldConfiguration(mf))
                            .Where(mf => mf.DocumentContext == documentContext)
                            .FirstOrDefault(mf => mf.DataSource == "GroupHeader");
                        if (mergeField != null)
                        {
                            mergeField.Value = group.Key;
                            mergeField.Update();
                        }

                        groupedItemConfiguration.Source.AddRow(headerRow);

                        // Row numbers restart at 1 inside each group.
                        int rowNumber = 1;
                        foreach (string item in group)
                        {
                            ITableRow itemRow = lastRow.Clone();
                            MergeFieldConfiguration rowNumberMergeField = itemRow.GetChildrenOfType<IMergeField>()
                                .Select(mf => new MergeFieldConfiguration(mf))
                                .Where(mf => mf.DocumentContext == documentContext)
                                .FirstOrDefault(mf => mf.DataSource == "RowNumber");
                            if (rowNumberMergeField != null)
                            {
                                rowNumberMergeField.Value = rowNumber.ToString();
                                rowNumberMergeField.Update();
                            }

                            // Pushes the entry path, such as Order.Lines.L1., into every field and
                            // nested table of the cloned row, so their paths resolve per entry.
                            ProcessPrefix(itemRow, PrefixDataSource(groupedItemConfiguration.Prefix, groupedItemConfiguration.DataSource) + "." + item + ".", documentContext);

                            groupedItemConfiguration.Source.AddRow(itemRow);
                            rowNumber++;
                        }
                    }

                    // Removing the templates only after the loop keeps them available for cloning
                    // throughout it.
                    groupedItemConfiguration.Source.RemoveRow(lastRow);
                    groupedItemConfiguration.Source.RemoveRow(penultimateRow);
                    // Clearing the title stops the second round of table passes from selecting
                    // this table again.
                    groupedItemConfiguration.Source.Title = string.Empty;
                }
            }
        }
        
        /// <summary>
        /// Expands GroupedFilter tables. DataSource is split on / into levels, and PreProcessLevel
        /// walks them to bucket every leaf entry by its GroupField value. Then, for each bucket in
        /// key order, the last row is cloned and its GroupHeader set. Filtered lists for that
        /// bucket are written to filterImdb, and the Items and GroupedItems tables inside the clone
        /// are told which filter key to use.
        /// </summary>
        private void ProcessGroupedFilters(Dictionary<string, string> filterImdb, Func<string, string> dataMergeCallback, string documentContext)
        {
            foreach (GroupedFilterConfiguration groupedFilterConfiguration in Document.GetChildrenOfType<ITable>(true)
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("GroupedFilter:"))
                .Select(t => new GroupedFilterConfiguration(t))
                .Where(t => t.DocumentContext == documentContext))
            {
                // A fresh Guid per table keeps the filterImdb entries of different grouped-filter
                // tables apart, even when their group values coincide.
                Guid id = Guid.NewGuid();
                // Each level is Key or Key;ListPath. For example, Sites/Rooms walks
                // Sites.ListItems, then each site's Rooms.ListItems.
                String[] levels = groupedFilterConfiguration.DataSource.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                var filteredItems = new Dictionary<string, List<string>>();
                PreProcessLevel(filteredItems, dataMergeCallback, groupedFilterConfiguration.Prefix, levels, groupedFilterConfiguration.GroupField);
                
                ITableRow lastRow = groupedFilterConfiguration.Source.LastRow;
                // The template row is removed before cloning, so only generated rows take its
                // place; with no leaf entries no clone is added at all.
                groupedFilterConfiguration.Source.RemoveRow(lastRow);
                
                foreach (var group in filteredItems.OrderBy(i => i.Key))
                {
                    // The filter key is the Guid, a dot, then the group value, such as Ground.
                    string filterKey = string.Format("{0}.{1}", id, group.Key);
                    ProcessFilteredLevel(filterKey, group.Value.ToArray(), filterImdb, dataMergeCallback, groupedFilterConfiguration.Prefix, levels);
                    ITableRow gfRow = lastRow.Clone();
                    groupedFilterConfiguration.Source.AddRow(gfRow);

                    // The first GroupHeader field in the clone gets the group value; this lookup
                    // does not check DocumentContext.
                    MergeFieldConfiguration mergeField = gfRow.GetChildrenOfType<IMergeField>().Select(mf => new MergeFieldConfiguration(mf)).FirstOrDefault(mf => mf.DataSource == "GroupHeader");
                    if(mergeField != null)
                    {
                        mergeField.Value = group.Key;
                        mergeField.Update();
                    }

                    // Stamps the filter key on tables inside the new row; the items passes that
                    // follow look it up in filterImdb.
                    ProcessFilterTables(gfRow, filterKey, documentContext);
                }
                groupedFilterConfiguration.Source.Title = string.Empty;
            }
        }

        /// <summary>
        /// Recursive walk. At each level it reads the level's list under the current prefix and
        /// recurses per entry, extending the prefix with Key.entry.. When no levels remain, the
        /// prefix is a leaf path and goes into the bucket named by the GroupField value read under
        /// it. Example with Sites/Rooms and GroupField Floor: leaf Sites.S1.Rooms.R1. goes into the
        /// bucket for the value at Sites.S1.Rooms.R1.Floor.
        /// </summary>
        private void PreProcessLevel(Dictionary<string, List<string>> filteredItems, Func<string, string> dataMergeCallback, string prefix, string[] levels, string groupField)
        {
            if (!levels.Any())
            {
                // GroupField is resolved relative to the leaf, so it may use / or ../ as
                // PrefixDataSource allows.
                string filter = dataMergeCallback(PrefixDataSource(prefix, groupField));
                
                List<string> list;
                if (filteredItems.ContainsKey(filter))
                {
                    list = filteredItems[filter];
                }
                else
                {
                    list = new List<string>();
                    filteredItems[filter] = list;
                }

                // Leaves with the same group value accumulate in one list, in walk order.
                list.Add(prefix);
                return;
            }

            string level = levels.First();
            // Key;ListPath splits at the first semicolon: Rooms;AllRooms.ListItems gives key Rooms
            // and list path AllRooms.ListItems. Without a semicolon, the list path defaults to
            // Key.ListItems.
            string levelKey = level.Contains(";")
                ? level.Substring(0, level.IndexOf(";"))
                : level;
            string levelData = level.Contains(";")
                ? level.Substring(level.IndexOf(";") + 1)
                : levelKey + ".ListItems";

            // Empty entries are dropped by the split, so an empty list ends that branch of the
            // walk with no leaves.
            foreach (string levelItem in dataMergeCallback(PrefixDataSource(prefix, levelData)).Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The child prefix uses the key, not the list path, so entries found through a
                // custom list path are still addressed as Key.entry.
                PreProcessLevel(filteredItems, dataMergeCallback, prefix + levelKey + "." + levelItem + ".", levels.Skip(1).ToArray(), groupField);
            }
        }

        /// <summary>
        /// Second walk over the same levels for one bucket. At each level it keeps the entries that
        /// lead to at least one of the bucket's leaf paths, and stores them comma-joined in
        /// filterImdb under prefix + list path + . + key. Example: for bucket Ground holding
        /// Sites.S1.Rooms.R1., it stores S1 under Sites.ListItems.Guid.Ground and R1 under
        /// Sites.S1.Rooms.ListItems.Guid.Ground. The items passes read these same keys.
        /// </summary>
        private void ProcessFilteredLevel(string key, string[] filteredItems, Dictionary<string, string> filterImdb, Func<string, string> dataMergeCallback, string prefix, string[] levels)
        {
            if (!levels.Any())
            {
                return;
            }

            string level = levels.First();

            string levelKey = level.Contains(";")
                ? level.Substring(0, level.IndexOf(";"))
                : level;
            string levelData = level.Contains(";")
                ? level.Substring(level.IndexOf(";") + 1)
                : levelKey + ".ListItems";

            string levelItems = dataMergeCallback(PrefixDataSource(prefix, levelData));
                
            List<string> filteredLevelItems = new List<string>();

            foreach (string levelItem in levelItems.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries))
            {
                string itemPrefix = prefix + levelKey + "." + levelItem + ".";
                
                // Leaf paths and itemPrefix both end with a dot, so Sites.S1. does not match a
                // leaf under Sites.S10..
                if (filteredItems.Any(i => i.StartsWith(itemPrefix)))
                {
                    filteredLevelItems.Add(levelItem);
                }

                // Recursion continues for every entry, including ones with no match; deeper levels
                // under them store nothing because none of their entries match.
                ProcessFilteredLevel(key, filteredItems, filterImdb, dataMergeCallback, itemPrefix, levels.Skip(1).ToArray());
            }

            if (filteredLevelItems.Any())
            {
                // Levels where nothing matches store no entry, so a table reading that list falls
                // back to its unfiltered data.
                filterImdb[prefix + levelData + "." + key] = string.Join(",", filteredLevelItems);
            }
        }

        /// <summary>
        /// Marks the Items and GroupedItems tables inside a generated row, in the requested
        /// context, with the group's filter key. It overwrites any earlier key.
        /// </summary>
        private void ProcessFilterTables(ITableRow row, string filter, string documentContext)
        {
            foreach (TableConfiguration itemTable in row.GetChildrenOfType<ITable>(true)
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("Items:"))
                .Select(t => new TableConfiguration(t))
                .Where(t => t.DocumentContext == documentContext))
            {
                itemTable.GroupFilterKey = filter;
                itemTable.Update();
            }

            foreach (GroupedItemsConfiguration groupedItemTable in row.GetChildrenOfType<ITable>(true)
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("GroupedItems:"))
                .Select(t => new GroupedItemsConfiguration(t))
                .Where(t => t.DocumentContext == documentContext))
            {
                groupedItemTable.GroupFilterKey = filter;
                groupedItemTable.Update();
            }
        }
        
        /// <summary>
        /// Runs item passes until a pass finds no Items table. Each pass clears the titles of the
        /// tables it expands. Because each pass works on a list taken before it clones rows, nested
        /// Items tables inside cloned rows are expanded by a later pass.
        /// </summary>
        private void ProcessItems(Dictionary<string, string> filterImdb, Func<string, string> dataMergeCallback, string documentContext)
        {
            int iterations = 0;
            while (ProcessItemsPass(filterImdb, dataMergeCallback, documentContext))
            {
                iterations++;
                // Stops with an exception once 100 passes have each found at least one table,
                // guarding against templates that keep producing Items tables.
                if (iterations >= 100)
                {
                    throw new Exception("Too many Items iterations");
                }
            }
        }

        /// <summary>
        /// One expansion pass over the Items tables present when it starts. For each table it
        /// removes the template row, prefixes the remaining content, then fetches, filters and
        /// sorts the entry list. It then clones the template once per entry, or once per
        /// ItemsPerRow entries, numbers and prefixes the clones, and inserts them. Returns whether
        /// any table was found, which drives the loop in ProcessItems.
        /// </summary>
        private bool ProcessItemsPass(Dictionary<string, string> filterImdb,Func<string, string> dataMergeCallback, string documentContext)
        {
            TableConfiguration[] tableConfigurations = FetchTableConfigurations(documentContext, false);
            foreach (TableConfiguration tableConfiguration in tableConfigurations)
            {
                // TemplateRow -1 means the last row. Any other value is a row index for RowById
                // and also the insertion point for clones.
                ITableRow templateRow = tableConfiguration.TemplateRow == -1
                    ? tableConfiguration.Source.LastRow
                    : tableConfiguration.Source.RowById(tableConfiguration.TemplateRow);

                // The template is removed before ProcessPrefix so its fields do not receive the
                // table prefix. Clones instead receive the full entry path, which already includes
                // that prefix.
                tableConfiguration.Source.RemoveRow(templateRow);

                // The remaining rows, such as headers, get the table's own prefix here.
                ProcessPrefix(tableConfiguration.Source, tableConfiguration.Prefix, documentContext);

                // Counts clones inserted at the template position so each new row goes after the
                // previous one: with TemplateRow 2, clones land at 2, 3, 4 in entry order.
                int offset = 0;

                string listItems = !string.IsNullOrEmpty(tableConfiguration.ListItems) 
                    ? PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.ListItems) 
                    : PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.DataSource) + ".ListItems";
                
                // A stamped GroupFilterKey selects the filtered list from filterImdb when present;
                // otherwise the full list is looked up.
                string list = !string.IsNullOrEmpty(tableConfiguration.GroupFilterKey) && filterImdb.ContainsKey(listItems + "." + tableConfiguration.GroupFilterKey)
                    ? filterImdb[listItems + "." + tableConfiguration.GroupFilterKey]
                    : dataMergeCallback(listItems);
                
                // An empty list still falls through to clearing the title, leaving the table with
                // its template removed and no rows added.
                if (!string.IsNullOrEmpty(list))
                {
                    string[] items = list.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries);
                    if (!string.IsNullOrEmpty(tableConfiguration.Filter))
                    {
                        if (tableConfiguration.InvertFilter)
                        {
                            items = items.Where(listItem => !string.Equals(dataMergeCallback(PrefixDataSource(PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.DataSource) + "." + listItem + ".", tableConfiguration.Filter)), tableConfiguration.FilterValue, StringComparison.CurrentCultureIgnoreCase)).ToArray();
                        }
                        else
                        {
                            // Same per-entry filter as GroupedItems: the value at Entry.Filter
                            // must equal FilterValue, ignoring case.
                            items = items.Where(listItem => string.Equals(dataMergeCallback(PrefixDataSource(PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.DataSource) + "." + listItem + ".", tableConfiguration.Filter)), tableConfiguration.FilterValue, StringComparison.CurrentCultureIgnoreCase)).ToArray();
                        }
                    }

                    // Sort orders entries by the looked-up value at Entry.Sort using the default
                    // string comparer, so numbers sort as text, with 10 before 9.
                    if (!string.IsNullOrEmpty(tableConfiguration.Sort))
                    {
                        items = items
                            .OrderBy(listItem => dataMergeCallback(
                                PrefixDataSource(PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.DataSource) + "." + listItem + ".", tableConfiguration.Sort)))
                            .ToArray();
                        // InvertSort simply reverses the sorted order; it has no effect without
                        // Sort.
                        if (tableConfiguration.InvertSort)
                        {
                            items = items.Reverse().ToArray();
                        }
                    }
                    
                    int rowNumber = 1;
                    // ItemsPerRow lays entries across nested tables titled ItemCell:1 to
                    // ItemCell:N inside the template row, starting a new row every N entries.
                    if (tableConfiguration.ItemsPerRow > 0)
                    {
                        int itemCounter = 1;

                        ITableRow newRow = null;
                        
                        foreach (string item in items)
                        {
                            // A new row is cloned when the cell counter wraps back to 1; the null
                            // check covers the first entry.
                            if (itemCounter == 1 || newRow == null)
                            {
                                newRow = templateRow.Clone();
                                if (tableConfiguration.TemplateRow != -1)
                                {
                                    tableConfiguration.Source.InsertRow(tableConfiguration.TemplateRow + offset, newRow);
                                    offset++;
                                }
                                else
                                {
                                    tableConfiguration.Source.AddRow(newRow);
                                }
                            }

                            // Only cells titled exactly ItemCell:n for the current counter receive
                            // this entry. RowNumber numbers entries, not rows, so with N = 3 the
                            // second row's first cell shows 4.
                            foreach (ITable itemCell in newRow.GetChildrenOfType<ITable>()
                                .Where(t => t.Title == string.Format("ItemCell:{0}", itemCounter)).ToArray())
                            {
                                MergeFieldConfiguration mergeField = itemCell.GetChildrenOfType<IMergeField>().Select(mf => new MergeFieldConfiguration(mf)).FirstOrDefault(mf => mf.DataSource == "RowNumber");
                                if (mergeField != null)
                                {
                                    mergeField.Value = rowNumber.ToString();
                                    mergeField.Update();
                                }
                                // Without a DataSource, each entry's text itself becomes the
                                // prefix, so list entries act as complete prefixes.
                                ProcessPrefix(itemCell, !string.IsNullOrEmpty(tableConfiguration.DataSource) ? PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.DataSource) + "." + item + "." : item, documentContext);
                            }

                            // The counter wraps after N: with N = 3 it runs 1, 2, 3, 1, 2.
                            itemCounter = itemCounter == tableConfiguration.ItemsPerRow ? 1 : itemCounter + 1;
                            rowNumber++;
                        }

                        // Removes the unused cells of a partly filled last row. With N = 3 and 5
                        // entries the counter stops at 3, so ItemCell:3 is removed from the second
                        // row; with 6 entries it stops at 1 and nothing is removed.
                        while (newRow != null && itemCounter > 1 && itemCounter < tableConfiguration.ItemsPerRow + 1)
                        {
                            foreach (ITable itemCell in newRow.GetChildrenOfType<ITable>()
                                .Where(t => t.Title == string.Format("ItemCell:{0}", itemCounter)).ToArray())
                            {
                                // Only the cell table is removed from its owning text body; the
                                // row stays.
                                itemCell.OwnerTextBody.Remove(itemCell);
                            }

                            itemCounter++;
                        }
                    }
                    else
                    {
                        foreach (string item in items)
                        {
                            // One-row-per-entry mode, where numbering runs 1, 2, 3 down the whole
                            // table.
                            ITableRow newRow = templateRow.Clone();
                            MergeFieldConfiguration mergeField = newRow.GetChildrenOfType<IMergeField>().Select(mf => new MergeFieldConfiguration(mf)).FirstOrDefault(mf => mf.DataSource == "RowNumber");
                            if (mergeField != null)
                            {
                                mergeField.Value = rowNumber.ToString();
                                mergeField.Update();
                            }
                            ProcessPrefix(newRow, !string.IsNullOrEmpty(tableConfiguration.DataSource) ? PrefixDataSource(tableConfiguration.Prefix, tableConfiguration.DataSource) + "." + item + "." : item, documentContext);

                            if (tableConfiguration.TemplateRow != -1)
                            {
                                tableConfiguration.Source.InsertRow(tableConfiguration.TemplateRow + offset, newRow);
                                offset++;
                            }
                            else
                            {
                                tableConfiguration.Source.AddRow(newRow);
                            }
                            rowNumber++;
                        }
                    }
                }

                // Cleared even when the list was empty, so ProcessItems does not select this table
                // again.
                tableConfiguration.Source.Title = string.Empty;
            }

            return tableConfigurations.Any();
        }

        /// <summary>
        /// Collects the Items tables of the requested context into an array. Rows cloned and
        /// inserted during the pass therefore do not change the set being processed.
        /// </summary>
        private TableConfiguration[] FetchTableConfigurations(string documentContext, bool includeItemsContents = true)
        {
            return Document.GetChildrenOfType<ITable>(includeItemsContents)
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("Items:"))
                .Select(t => new TableConfiguration(t))
                .Where(t => t.DocumentContext == documentContext).ToArray();
        }

        /// <summary>
        /// Keeps or removes Show tables based on data. With Contains, the table's Value is a comma
        /// list that must include the looked-up value; otherwise the two must be equal. Both
        /// comparisons ignore case, and Invert flips the decision.
        /// </summary>
        private void ProcessShow(Func<string, string> dataMergeCallback, string documentContext)
        {
            foreach (ShowConfiguration showConfiguration in Document.GetChildrenOfType<ITable>()
                .Where(t => !string.IsNullOrEmpty(t.Title) && t.Title.StartsWith("Show:"))
                .Select(t => new ShowConfiguration(t))
                .Where(t => t.DocumentContext == documentContext))
            {
                string value = dataMergeCallback(PrefixDataSource(showConfiguration.Prefix, showConfiguration.DataSource));

                // Example: Value Gold,Silver with Contains shows the table for data silver but not
                // for Bronze. The list is not trimmed, so Gold, Silver would not match Silver.
                bool show = showConfiguration.Contains ? 
                    showConfiguration.Value.Split(new[] { "," }, StringSplitOptions.None)
                        .Contains(value, StringComparer.OrdinalIgnoreCase) : 
                    string.Equals(showConfiguration.Value, value, StringComparison.OrdinalIgnoreCase);

                if (showConfiguration.Invert)
                {
                    show = !show;
                }

                if (!show)
                {
                    // A hidden table is removed from its owning text body, so markers inside it
                    // are not seen by the later passes.
                    showConfiguration.Source.OwnerTextBody.Remove(showConfiguration.Source);
                }
                else if (showConfiguration.PageBreakAfter)
                {
                    // A page break built for Document is inserted directly after the shown table.
                    int index = showConfiguration.Source.OwnerTextBody.IndexOfChild(showConfiguration.Source);
                    IPageBreak pageBreak = Container.Default.Resolve<IPageBreak>();
                    pageBreak.Create(Document);
                    showConfiguration.Source.OwnerTextBody.Insert(index + 1, pageBreak);
                }
            }
        }

        /// <summary>
        /// Replaces InsertSnippet fields with copies of snippet tables. The snippet name is the
        /// value looked up at SnippetSource when that is set and non-empty; otherwise it is the
        /// field's DataSource text itself.
        /// </summary>
        private int ProcessSnippets(Func<string, string> dataMergeCallback, string documentContext)
        {
            SnippetConfiguration[] snippetConfigurations = Document.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("InsertSnippet:"))
                .Select(t => new SnippetConfiguration(t))
                .Where(t => t.DocumentContext == documentContext).ToArray();

            foreach (SnippetConfiguration snippetConfiguration in snippetConfigurations)
            {
                string snippetSource = !string.IsNullOrEmpty(snippetConfiguration.SnippetSource)
                    ? dataMergeCallback(PrefixDataSource(snippetConfiguration.Prefix, snippetConfiguration.SnippetSource))
                    : string.Empty;
                
                if(string.IsNullOrEmpty(snippetSource))
                {
                    snippetSource = snippetConfiguration.DataSource;
                }
                
                // Example: name Header with Context Invoice looks for a table titled
                // Snippet:Header:Context=Invoice; without Context, Snippet:Header.
                string fullSnippetName = string.IsNullOrEmpty(snippetConfiguration.Context) 
                    ? "Snippet:" + snippetSource 
                    : "Snippet:" + snippetSource + ":Context=" + snippetConfiguration.Context;
                
                // Searches only the section-level tables of SnippetDocuments, in load order; the
                // first title match wins.
                ITable template = SnippetDocuments.SelectMany(wd => wd.Sections.SelectMany(s => s.Tables)).FirstOrDefault(t => t.Title == fullSnippetName);

                if (template != null)
                {
                    // Cloned so the snippet source stays intact for later fields and later passes
                    // that use the same snippet.
                    template = template.Clone();
                    // The field's Prefix is pushed into the copy, so a snippet inserted inside a
                    // repeated row resolves its fields against that row's entry.
                    ProcessPrefix(template, snippetConfiguration.Prefix, documentContext);
                    IParagraph paragraph = snippetConfiguration.Source.OwnerParagraph;
                    ITextBody body = paragraph.OwnerTextBody;
                    int index = body.IndexOfChild(paragraph);
                    // Inserted at body level, before the paragraph that holds the field.
                    body.Insert(index, template);
                }

                // The field is removed whether or not a snippet was found, so an unknown snippet
                // name simply disappears and is not retried by the next pass.
                snippetConfiguration.Source.OwnerParagraph.Remove(snippetConfiguration.Source);
            }

            // Counts fields found, not snippets inserted. The loop in MergeDocumentAsync therefore
            // continues only while fields remain, including ones brought in by inserted copies.
            return snippetConfigurations.Length;
        }
        
        /// <summary>
        /// Replaces InsertSnippetReference fields with a copy of the first table titled Snippet in
        /// the document registered under the Guid read from data. This runs once, after the snippet
        /// loop, so InsertSnippet fields inside a reference copy are not expanded by
        /// ProcessSnippets.
        /// </summary>
        private void ProcessSnippetReferences(Func<string, string> dataMergeCallback, string documentContext)
        {
            foreach (SnippetReferenceConfiguration snippetConfiguration in Document.GetChildrenOfType<IMergeField>()
                .Where(mf => mf.FieldName.StartsWith("InsertSnippetReference:"))
                .Select(t => new SnippetReferenceConfiguration(t))
                .Where(t => t.DocumentContext == documentContext))
            {
                // A looked-up value that does not parse as a Guid inserts nothing.
                if (Guid.TryParse(
                    dataMergeCallback(PrefixDataSource(snippetConfiguration.Prefix, snippetConfiguration.DataSource)),
                    out Guid id))
                {
                    ICompositeEntity snippetReferenceDocument = SnippetReferenceDocuments.TryGetValue(id);
                    // Matches the exact title Snippet, and the search passes true to
                    // GetChildrenOfType, unlike the section-level search for named snippets.
                    ITable template = snippetReferenceDocument?.GetChildrenOfType<ITable>(true).FirstOrDefault(t => t.Title == "Snippet");

                    if (template != null)
                    {
                        template = template.Clone();
                        ProcessPrefix(template, snippetConfiguration.Prefix, documentContext);
                        IParagraph paragraph = snippetConfiguration.Source.OwnerParagraph;
                        ITextBody body = paragraph.OwnerTextBody;
                        int index = body.IndexOfChild(paragraph);
                        body.Insert(index, template);
                    }
                }

                // Removed unconditionally, like InsertSnippet fields.
                snippetConfiguration.Source.OwnerParagraph.Remove(snippetConfiguration.Source);
            }
        }
        
        /// <summary>
        /// Replaces each Picture field with an image built from fetched bytes and sized by the
        /// field's Width and Height. ScaleImage is passed negated and ScaleRatio as given. Any
        /// exception, from the fetch or the picture, is swallowed, and the field is removed without
        /// a replacement.
        /// </summary>
        private async Task ProcessImagesAsync(Func<string, Task<byte[]>> fetchDataCallback, string documentContext)
        {
            // The selection is materialised with ToArray because the loop removes fields from the
            // document as it goes.
            foreach (ImageFieldConfiguration imageFieldConfiguration in Document.GetChildrenOfType<IMergeField>(true)
                .Where(mf => mf.FieldName.StartsWith("Picture:"))
                .Select(mf => new ImageFieldConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext)
                .ToArray())
            {
                try
                {
                    // The path is resolved with the field's prefix, so inside a repeated row it
                    // points at that entry's data.
                    byte[] data = await fetchDataCallback(
                        PrefixDataSource(imageFieldConfiguration.Prefix, imageFieldConfiguration.DataSource));

                    IPicture picture = Container.Default.Resolve<IPicture>();
                    await picture.CreateAsync(Document,
                        data,
                        imageFieldConfiguration.Width,
                        imageFieldConfiguration.Height,
                        !imageFieldConfiguration.ScaleImage, 
                        imageFieldConfiguration.ScaleRatio);

                    IParagraph paragraph = imageFieldConfiguration.Source.OwnerParagraph;
                    int index = paragraph.IndexOfChild(imageFieldConfiguration.Source);
                    // Inserted just before the field within the same paragraph; the field itself
                    // is removed below.
                    paragraph.Insert(index, picture);
                }
                catch
                {
                    // ignored
                }
                
                // Placed after the catch, so a failed image still removes its field.
                imageFieldConfiguration.Source.OwnerParagraph.Remove(imageFieldConfiguration.Source);
            }
        }
        
        /// <summary>
        /// For Signature fields, the looked-up value is handed to a Signature control with the
        /// field's size. The registered renderer turns it into image bytes, which are inserted like
        /// a picture; failures drop the field silently.
        /// </summary>
        private async Task ProcessSignaturesAsync(Func<string, string> dataMergeCallback, string documentContext)
        {
            foreach (SignatureFieldConfiguration signatureFieldConfiguration in Document.GetChildrenOfType<IMergeField>(true)
                .Where(mf => mf.FieldName.StartsWith("Signature:"))
                .Select(mf => new SignatureFieldConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext)
                .ToArray())
            {
                try
                {
                    Signature signaureControl = new Signature(
                        dataMergeCallback(PrefixDataSource(signatureFieldConfiguration.Prefix, signatureFieldConfiguration.DataSource)),
                        signatureFieldConfiguration.Width,
                        signatureFieldConfiguration.Height
                    );

                    ISignatureRenderer signatureRenderer = Container.Default.Resolve<ISignatureRenderer>();
                    byte[] data = await signatureRenderer.RenderSignatureAsync(signaureControl);

                    IPicture picture = Container.Default.Resolve<IPicture>();
                    // Unlike Picture fields, no scaling arguments are passed here.
                    await picture.CreateAsync(Document,
                        data,
                        signatureFieldConfiguration.Width,
                        signatureFieldConfiguration.Height);

                    IParagraph paragraph = signatureFieldConfiguration.Source.OwnerParagraph;
                    int index = paragraph.IndexOfChild(signatureFieldConfiguration.Source);
                    paragraph.Insert(index, picture);
                }
                catch 
                {
                    // ignored
                }
                
                signatureFieldConfiguration.Source.OwnerParagraph.Remove(signatureFieldConfiguration.Source);
            }
        }

        /// <summary>
        /// For damage check fields, the looked-up value goes into a DamageCheck control with size
        /// and ScaleRatio. Its remote image is fetched under the key File: plus RemoteImageUrl and
        /// attached base64-encoded, then the registered renderer produces the picture bytes.
        /// </summary>
        private async Task ProcessDamageCheckAsync(Func<string, string> dataMergeCallback, Func<string, Task<byte[]>> fetchDataCallback, string documentContext)
        {
            foreach (DamageCheckFieldConfiguration damageCheckFieldConfiguration in Document.GetChildrenOfType<IMergeField>(true)
                .Where(mf => mf.FieldName.StartsWith("DamageCheck:"))
                .Select(mf => new DamageCheckFieldConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext)
                .ToArray())
            {
                try
                {
                    string src = dataMergeCallback(PrefixDataSource(damageCheckFieldConfiguration.Prefix, damageCheckFieldConfiguration.DataSource));
                    DamageCheck signaureControl = new DamageCheck(
                        src,
                        damageCheckFieldConfiguration.Width,
                        damageCheckFieldConfiguration.Height,
                        damageCheckFieldConfiguration.ScaleRatio
                    );

                    // The image fetch has its own catch, so a missing or failing image still lets
                    // the control render without ImageData.
                    try
                    {
                        byte[] data = await fetchDataCallback("File:" + signaureControl.RemoteImageUrl);
                        // A null result leaves ImageData unset.
                        if (data != null)
                        {
                            signaureControl.ImageData = Convert.ToBase64String(data);
                        }
                    }
                    catch
                    {
                        // ignored
                    }

                    IDamageCheckRenderer damageCheckRenderer = Container.Default.Resolve<IDamageCheckRenderer>();
                    byte[] bytes = await damageCheckRenderer.RenderDamageCheckAsync(signaureControl);

                    IPicture picture = Container.Default.Resolve<IPicture>();
                    await picture.CreateAsync(Document,
                        bytes,
                        damageCheckFieldConfiguration.Width,
                        damageCheckFieldConfiguration.Height);

                    IParagraph paragraph = damageCheckFieldConfiguration.Source.OwnerParagraph;
                    int index = paragraph.IndexOfChild(damageCheckFieldConfiguration.Source);
                    paragraph.Insert(index, picture);
                }
                catch
                {
                    // ignored
                }
                
                // Removed after the outer catch, so a failed render still drops the field.
                damageCheckFieldConfiguration.Source.OwnerParagraph.Remove(damageCheckFieldConfiguration.Source);
            }
        }

        /// <summary>
        /// For annotation fields, builds an Annotation from values under the field's DataSource
        /// (LocalImage, RemoteImage, ImageLocation) plus one marker per list entry. It fetches the
        /// background image, renders the annotation and inserts the result as a picture.
        /// </summary>
        private async Task ProcessAnnotationAsync(Func<string, string> dataMergeCallback, Func<string, Task<byte[]>> fetchDataCallback, string documentContext)
        {
            foreach (AnnotationFieldConfiguration annotationConfiguration in Document.GetChildrenOfType<IMergeField>(true)
                .Where(mf => mf.FieldName.StartsWith("Annotation:"))
                .Select(mf => new AnnotationFieldConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext)
                .ToArray())
            {
                try
                {
                    // List path as in Items tables: ListItems under the prefix when set, else
                    // DataSource.ListItems.
                    string listItems = !string.IsNullOrEmpty(annotationConfiguration.ListItems) 
                        ? dataMergeCallback(PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.ListItems))
                        : dataMergeCallback(PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource) + ".ListItems");

                    // Marker ids are sequential strings starting at 1 in list order, incremented
                    // inside the Select as ToArray enumerates it.
                    int id = 0;

                    // X and Y are parsed with the invariant culture, so 12.5 is read with a dot as
                    // decimal separator whatever the current culture. A value that fails to parse
                    // throws; the outer catch swallows it, and the field is removed without an
                    // annotation.
                    Annotation annotation = new Annotation
                    {
                        MaxWidth = annotationConfiguration.Width,
                        MaxHeight = annotationConfiguration.Height,
                        LocalImage = dataMergeCallback(PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource) + ".LocalImage"),
                        RemoteImage = dataMergeCallback(PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource) + ".RemoteImage"),
                        ImageLocation = dataMergeCallback(PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource) + ".ImageLocation"),
                        AnnotationMarkers = listItems.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries)
                            .Select(li => new Annotation.AnnotationMarker
                            {
                                Id = (++id).ToString(),
                                X = double.Parse(dataMergeCallback(PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource) + "." + li + ".X"), CultureInfo.InvariantCulture),
                                Y = double.Parse(dataMergeCallback(PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource) + "." + li + ".Y"), CultureInfo.InvariantCulture),
                                BackgroundColor = dataMergeCallback(PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource) + "." + li + ".ReportMarkerColour").Default("#D9534F"),
                                TextColor = dataMergeCallback(PrefixDataSource(annotationConfiguration.Prefix, annotationConfiguration.DataSource) + "." + li + ".ReportMarkerForeground").Default("#000000")
                            })
                            .ToArray()
                    };

                    // LocalImage is fetched with File: in front of its value as the key.
                    if (!string.IsNullOrEmpty(annotation.LocalImage))
                    {
                        try
                        {
                            annotation.ImageData = await fetchDataCallback("File:" + annotation.LocalImage);
                        }
                        catch
                        {
                            // ignored
                        }
                    }

                    // ImageLocation is fetched second, with a Config: key, so when both are set
                    // and this fetch succeeds it overwrites the LocalImage data. A failing fetch
                    // leaves earlier data in place.
                    if (!string.IsNullOrEmpty(annotation.ImageLocation))
                    {
                        try
                        {
                            annotation.ImageData = await fetchDataCallback("Config:" + annotation.ImageLocation);
                        }
                        catch
                        {
                            // ignored
                        }
                    }

                    // The registered annotation renderer produces the image bytes, which are
                    // inserted at the field's place like a picture.
                    IAnnotationRenderer annotationRenderer = Container.Default.Resolve<IAnnotationRenderer>();
                    byte[] bytes = await annotationRenderer.RenderAnnotationAsync(annotation);

                    IPicture picture = Container.Default.Resolve<IPicture>();
                    await picture.CreateAsync(Document,
                        bytes,
                        annotationConfiguration.Width,
                        annotationConfiguration.Height);

                    IParagraph paragraph = annotationConfiguration.Source.OwnerParagraph;
                    int index = paragraph.IndexOfChild(annotationConfiguration.Source);
                    paragraph.Insert(index, picture);
                }
                catch
                {
                    // ignored
                }
                
                // Removed after the catch, so a failure leaves no field behind.
                annotationConfiguration.Source.OwnerParagraph.Remove(annotationConfiguration.Source);
            }
        }

        /// <summary>
        /// Rewrites the target of merge hyperlinks to the looked-up value. The hyperlink itself
        /// stays, and an exception from the lookup leaves its LinkUri unchanged.
        /// </summary>
        private void ProcessHyperlinks(Func<string, string> dataMergeCallback, string documentContext)
        {
            foreach (HyperlinkConfiguration hyperlink in Document.GetChildrenOfType<IHyperlink>(true)
                .Where(h => h.LinkUri?.StartsWith("http://Merge:") ?? false)
                .Select(h => new HyperlinkConfiguration(h))
                .Where(t => t.DocumentContext == documentContext)
                .ToArray())
            {
                try
                {
                    // Resolved against the hyperlink's prefix, so links in repeated rows point at
                    // their entry's data.
                    string prefixedDataSource = PrefixDataSource(hyperlink.Prefix, hyperlink.DataSource);
                    string result = dataMergeCallback(prefixedDataSource);
                    hyperlink.Source.LinkUri = result;
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Applies colour, bold and italic to plain merge fields. Foreground, IsBold and IsItalic
        /// hold data paths, not values. The Foreground value is applied only when non-empty. Bold
        /// and italic apply only when the value parses as a Boolean, so true or False work but yes
        /// or 1 is ignored.
        /// </summary>
        private void ProcessMergeFieldFormatting(Func<string, string> dataMergeCallback, string documentContext)
        {
            // Same exclusion list as the plain-field loop in ProcessPrefix. MergeDocumentAsync
            // runs this pass before MergeFields.
            foreach (MergeFieldConfiguration field in Document.GetChildrenOfType<IMergeField>()
                .Where(mf => !mf.FieldName.StartsWith("InsertSnippet:")
                             && !mf.FieldName.StartsWith("InsertSnippetReference:") 
                             && !mf.FieldName.StartsWith("Picture:") 
                             && !mf.FieldName.StartsWith("Signature:") 
                             && !mf.FieldName.StartsWith("DamageCheck:")
                             && !mf.FieldName.StartsWith("Annotation:")
                             && !mf.FieldName.StartsWith("Cell:"))
                .Select(mf => new MergeFieldConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext)
                .ToArray())
            {
                if (!string.IsNullOrEmpty(field.Foreground))
                {
                    string foreground = dataMergeCallback(PrefixDataSource(field.Prefix, field.Foreground));
                    if (!string.IsNullOrEmpty(foreground))
                    {
                        field.SetForeground(foreground);
                    }
                }

                if (!string.IsNullOrEmpty(field.IsBold) && bool.TryParse(dataMergeCallback(PrefixDataSource(field.Prefix, field.IsBold)), out bool isBold))
                {
                    field.SetBold(isBold);
                }

                if (!string.IsNullOrEmpty(field.IsItalic) && bool.TryParse(dataMergeCallback(PrefixDataSource(field.Prefix, field.IsItalic)), out bool isItalic))
                {
                    field.SetItalic(isItalic);
                }
            }
        }

        /// <summary>
        /// Cell: fields colour their cell's text and background from looked-up values; an empty
        /// value leaves that property as it is.
        /// </summary>
        private void ProcessCellFields(Func<string, string> dataMergeCallback, string documentContext)
        {
            foreach (CellFieldConfiguration cell in Document.GetChildrenOfType<IMergeField>(true)
                .Where(mf => mf.FieldName.StartsWith("Cell:"))
                .Select(mf => new CellFieldConfiguration(mf))
                .Where(t => t.DocumentContext == documentContext)
                .ToArray())
            {
                if (!string.IsNullOrEmpty(cell.Foreground))
                {
                    string foreground = dataMergeCallback(PrefixDataSource(cell.Prefix, cell.Foreground));
                    if (!string.IsNullOrEmpty(foreground))
                    {
                        cell.SetCellForeground(foreground);
                    }
                }

                if (!string.IsNullOrEmpty(cell.Background))
                {
                    string background = dataMergeCallback(PrefixDataSource(cell.Prefix, cell.Background));
                    if (!string.IsNullOrEmpty(background))
                    {
                        cell.SetCellBackground(background);
                    }
                }
            }
        }

        /// <summary>
        /// The template being merged; the passes read and rewrite it in place.
        /// </summary>
        public IDocument Document { get; set; }
        /// <summary>
        /// Named snippet sources, searched in list order by ProcessSnippets.
        /// </summary>
        public List<IDocument> SnippetDocuments { get; set; }
        /// <summary>
        /// Snippet sources keyed by the Guid that InsertSnippetReference data supplies.
        /// </summary>
        public Dictionary<Guid, IDocument> SnippetReferenceDocuments { get; set; }
    }
}
