using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Documentation;
using Documentation.Xamarin.Implementation;
using FieldForce.Host;
using FieldForce.Managers;
using FieldForce.Validation;
using FieldForce.ViewModels;
using PdfSharpCore.Pdf.IO;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// Documents: the Documentation library merging the demo package's Word template, and the
    /// Documents job previewing it.
    /// </summary>
    public partial class AppTests
    {
        static readonly Guid DocumentsJob = Guid.Parse("c99c72a7-0259-4cf9-b81a-8e2fc71fbe89");
        static readonly XNamespace Wml = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        static string PackageFile(string name) => Path.Combine(AppContext.BaseDirectory, "Data", "packages", "demo-package", name);

        /// <summary>
        /// The template merged with the data by the library, read back as word/document.xml, with
        /// the names of the pictures the document holds.
        /// </summary>
        static byte[] Merge(byte[] template, IDictionary<string, string> data, string documentContext = "")
        {
            DocumentGeneratorInitialiser.Initialise();
            var generator = new DocumentGenerator();
            Assert.True(generator.Load(template));
            generator.MergeDocumentAsync(data, string.Empty, documentContext).GetAwaiter().GetResult();
            return generator.Save();
        }

        static (XElement Body, string[] Media) Read(byte[] docx)
        {
            using (var zip = new ZipArchive(new MemoryStream(docx)))
            using (var document = zip.GetEntry("word/document.xml").Open())
            {
                return (XDocument.Load(document).Root.Element(Wml + "body"), zip.Entries.Where(e => e.FullName.Contains("media/")).Select(e => e.Name).ToArray());
            }
        }

        static string Text(XElement element) => string.Concat(element.Descendants(Wml + "t").Select(t => t.Value));

        static string[][] Rows(XElement table) => table.Elements(Wml + "tr").Select(r => r.Elements(Wml + "tc").Select(Text).ToArray()).ToArray();

        [Fact]
        public void TheLibraryMergesATemplatesFieldsItemsTableCheckBoxAndPictures()
        {
            var (body, media) = Read(Merge(File.ReadAllBytes(PackageFile("Documents.Report.docx")), new Dictionary<string, string>
            {
                ["Customer"] = "Bob's Garage",
                ["Reference"] = "R-9",
                ["Safe"] = "true",
                ["Parts.ListItems"] = "2,1",
                ["Parts.1.Name"] = "Valve",
                ["Parts.1.Qty"] = "2",
                ["Parts.2.Name"] = "Seal",
                ["Parts.2.Qty"] = "5",
                ["Photo"] = Convert.ToBase64String(File.ReadAllBytes(DataFile("controls1-photo.png"))),
                ["CustomerSignature"] = "<Signature><Segments><Segment weight=\"2\" color=\"#000000\">0,0,50,20;50,20,90,0</Segment></Segments></Signature>"
            }));

            var paragraphs = body.Elements(Wml + "p").Select(Text).ToArray();
            Assert.Contains("Customer: Bob's Garage", paragraphs);
            Assert.Contains("Reference: R-9", paragraphs);
            Assert.DoesNotContain(paragraphs, p => p.Contains("\u00ab"));
            Assert.Equal(new[] { new[] { "Part", "Qty" }, new[] { "Seal", "5" }, new[] { "Valve", "2" } }, Rows(body.Elements(Wml + "tbl").First()));
            Assert.Equal("true", body.Descendants(Wml + "checked").Single().Attribute(Wml + "val").Value);
            Assert.Equal(2, media.Length);
        }

        /// <summary>
        /// Runs the host commands and gives the file the app then launches, one of that extension.
        /// </summary>
        static string Launched(string extension, params string[] commands)
        {
            var console = new StringWriter();
            var output = Console.Out;
            Console.SetOut(console);
            try
            {
                Type(commands);
                Until(() => console.ToString().Contains(extension), "document opened");
            }
            finally
            {
                Console.SetOut(output);
            }
            var line = console.ToString().Split('\n').First(l => l.StartsWith("Launcher: ") && l.Contains(extension));
            return new Uri(line.Substring("Launcher: ".Length).Trim()).LocalPath;
        }

        [Fact]
        public void PreviewingTheDocumentsJobOpensItsReportMadeFromThePackageTemplateAndTheJob()
        {
            LogIn();
            var processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), DocumentsJob);
            Until(() => Manager.LoadMessage(DocumentsJob)?.DataPending == false, "job files fetched");
            Shows("Preview the report");

            var report = Launched(".docx", $"tap {Item("ContentButton: Preview the report")}");
            Assert.StartsWith("Documents.Report ", Path.GetFileName(report));
            var (body, media) = Read(File.ReadAllBytes(report));
            var paragraphs = body.Elements(Wml + "p").Select(Text).ToArray();
            Assert.Contains($"Inspection report {Manager.DocumentId}", paragraphs);
            Assert.Contains("Customer: Riverside Offices Ltd", paragraphs);
            Assert.Equal(new[] { new[] { "Part", "Qty" }, new[] { "Valve", "2" }, new[] { "Seal", "5" } }, Rows(body.Elements(Wml + "tbl").First()));
            Assert.Equal(new[] { "Work done for Riverside Offices Ltd on the standard terms." }, Rows(body.Elements(Wml + "tbl").Last())[0]);
            Assert.Equal("true", body.Descendants(Wml + "checked").Single().Attribute(Wml + "val").Value);
            Assert.Equal(2, media.Length);

            var pdf = Launched(".pdf", $"tap {Item("OptionsHeaderButton: Preview")}", "Report as PDF");
            using (var document = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
            {
                Assert.Contains("Customer: Riverside Offices Ltd", PdfPageText.Read(document.Pages[0]));
            }
        }

        [Fact]
        public void APreviewOfATemplateThePackageLacksIsLoggedAndOpensNothing()
        {
            var processor = OpenNew("Documents");
            var action = ScriptAction.LoadScriptAction(processor, new XElement("PreviewDocument", new XAttribute("Template", "Documents.Missing")));
            string[] results = null;
            Run(async () => results = await action.ExecuteAsync(processor.Message.Imdb, ""));
            Assert.Empty(results);
            var log = string.Concat(Directory.GetFiles(Path.Combine(Root, "Data", "Log")).Select(File.ReadAllText));
            Assert.Contains("Failed to generate Documents.Missing document: System.IO.FileNotFoundException: The package has no document template Documents.Missing", log);
            Assert.False(Directory.Exists(Path.Combine(Root, ".cache")) && Directory.GetFiles(Path.Combine(Root, ".cache"), "Documents.Missing*").Any());
        }

        /// <summary>
        /// A Word document of the body's WordprocessingML.
        /// </summary>
        static byte[] Docx(string body)
        {
            var parts = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" +
                    "<Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>",
                ["_rels/.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" " +
                    "Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>",
                ["word/document.xml"] = $"<w:document xmlns:w=\"{Wml}\"><w:body>{body}</w:body></w:document>"
            };
            var data = new MemoryStream();
            using (var zip = new ZipArchive(data, ZipArchiveMode.Create, true))
            {
                foreach (var part in parts)
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(part.Key).Open()))
                        writer.Write(part.Value);
                }
            }
            return data.ToArray();
        }

        static string Paragraph(string content) => $"<w:p>{content}</w:p>";

        static string Field(string name) => "<w:r><w:fldChar w:fldCharType=\"begin\"/></w:r><w:r><w:instrText xml:space=\"preserve\"> MERGEFIELD \"" + name + "\" </w:instrText></w:r>" +
            "<w:r><w:fldChar w:fldCharType=\"separate\"/></w:r><w:r><w:t>field</w:t></w:r><w:r><w:fldChar w:fldCharType=\"end\"/></w:r>";

        [Fact]
        public void FieldsMergeInTheirDocumentContextAndShowTablesDefaultsAndPicturesFollowTheData()
        {
            var template = Docx(Paragraph(Field("Name")) + Paragraph(Field("Other:DocumentContext=B")) +
                Paragraph("<w:fldSimple w:instr=\" MERGEFIELD Town:Default=Nowhere \"><w:r><w:t>field</w:t></w:r></w:fldSimple>") +
                Paragraph(Field("Visited:DateFormat=dd MMMM yyyy")) + Paragraph(Field("Picture:Photo")) +
                "<w:tbl><w:tblPr><w:tblCaption w:val=\"Show:Flag:Value=yes\"/></w:tblPr><w:tr><w:tc><w:p/></w:tc></w:tr></w:tbl>");
            var data = new Dictionary<string, string> { ["Name"] = "Bob", ["Other"] = "Later", ["Flag"] = "no", ["Visited"] = "2024-03-05", ["Photo"] = "not a picture" };

            var merged = Merge(template, data);
            var (body, media) = Read(merged);
            Assert.Equal(new[] { "Bob", "field", "Nowhere", "05 March 2024", "" }, body.Elements(Wml + "p").Select(Text));
            Assert.Empty(body.Elements(Wml + "tbl"));
            Assert.Empty(media);

            data["Flag"] = "yes";
            (body, _) = Read(Merge(merged, data, "B"));
            Assert.Equal("Later", Text(body.Elements(Wml + "p").ElementAt(1)));
            Assert.Single(Read(Merge(template, data)).Body.Elements(Wml + "tbl"));
        }
    }
}
