using System.IO;
using System.Linq;
using FieldForce.Host;
using FieldForce.Managers;
using PdfSharpCore.Pdf.IO;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// The job files view of the Files1 e-folder job: adding a file, generating its report and
    /// attaching it.
    /// </summary>
    public partial class AppTests
    {
        /// <summary>
        /// Opens the Files1 job's Job files view; the job's message.
        /// </summary>
        Model.Message OpenJobFiles()
        {
            var message = OpenFilesJob().Message;
            OpenMenu("Job files");
            Type($"tap {Item("LabelIconBadgeButton: Job files")}");
            Shows("OptionsShapeButton:");
            return message;
        }

        [Fact]
        public void AFileAddedInTheJobFilesIsStoredWithTheJobAndListed()
        {
            var message = OpenJobFiles();
            Type($"tap {Item("ShapeButton:")}");
            Shows("-- Pick a file --");
            Type(DataFile("site-plan.txt"));
            Shows("ContentButton: site-plan.txt Files");
            Assert.Equal(File.ReadAllBytes(DataFile("site-plan.txt")), Manager.LoadMessageData(message, @"Files\site-plan.txt"));
        }

        [Fact]
        public void AReportGeneratedInTheJobFilesOpensThroughTheHostWithItsDataItems()
        {
            OpenJobFiles();
            var report = Launched(".docx", $"tap {ItemBelow("OptionsShapeButton:", "OptionsShapeButton:")}");
            Assert.StartsWith("Documents.Report ", Path.GetFileName(report));
            var paragraphs = Read(File.ReadAllBytes(report)).Body.Elements(Wml + "p").Select(Text).ToArray();
            Assert.Contains("Customer: Larch Marine Ltd", paragraphs);
            Assert.Contains("Reference: Files of Larch Marine Ltd", paragraphs);
        }

        [Fact]
        public void AnAttachedReportIsStoredWithTheJobAndListedAndItsAnswersStayOutOfTheJob()
        {
            var message = OpenJobFiles();
            Type($"tap {Item("OptionsShapeButton:")}");
            Shows("Reference for the report");
            Type($"type {Item("Entry:")} R-7", $"tap {Item("HeaderButton: Attach the report")}");
            Shows("ContentButton: Documents.Report ");
            var name = Manager.ListMessageFiles(message, "Files").Single(f => f.StartsWith("Documents.Report ") && f.EndsWith(".pdf"));
            Assert.Contains($"ContentButton: {name} Files", Screen.Text);
            using (var document = PdfReader.Open(new MemoryStream(Manager.LoadMessageData(message, @"Files\" + name)), PdfDocumentOpenMode.Import))
            {
                Assert.Contains("Reference: R-7", PdfPageText.Read(document.Pages[0]));
            }
            Assert.Null(message.Imdb["Reference"]);

            // Tapped, the stored (encrypted) file opens as a plain copy.
            var opened = Launched(".pdf", $"tap {Item($"ContentButton: {name} Files")}");
            Assert.Equal(Manager.LoadMessageData(message, @"Files\" + name), File.ReadAllBytes(opened));
        }
    }
}
