using System;
using System.IO;
using System.Linq;
using FieldForce.Host;
using FieldForce.Managers;
using FieldForce.ViewModels;
using PdfSharpCore.Pdf.IO;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// The file controls of the Files1 e-folder job: the pickers (answered with paths at the
    /// prompt), the PDF import and the file opener.
    /// </summary>
    public partial class AppTests
    {
        static readonly Guid FilesJob = Guid.Parse("ad23d8a2-2e03-41a4-9da0-16eafd365143");

        static string DataFile(string name) => Path.Combine(AppContext.BaseDirectory, "Data", "files", name);

        /// <summary>
        /// Logs in and opens the Files1 job. The splash of a test before that did not wait for it
        /// would go on to the messages over the open job, so its delay is let pass first.
        /// </summary>
        MessageProcessorViewModel OpenFilesJob()
        {
            LogIn();
            Shows("Larch Marine Ltd");
            var processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), FilesJob);
            Shows("Import a checklist");
            return processor;
        }

        static bool MenuRow(string text) => Screen.Text.Split('\n').Any(l => l.Contains("LabelIconBadgeButton:") && l.Contains(text));

        [Fact]
        public void PickedFilesAreStoredWithTheJobAndListedInItsMenu()
        {
            var processor = OpenFilesJob();
            var imdb = processor.Message.Imdb;
            Type($"tap {Item("ShapeButton:")}");
            Shows("-- Pick a file --");
            Type(DataFile("files-notes.txt"));
            Until(() => imdb["Report"] == "Reports/files-notes.txt", "file picked");
            Assert.Equal(File.ReadAllBytes(DataFile("files-notes.txt")), Manager.LoadMessageData(processor.Message, imdb["Report"]));

            Type($"tap {Item("LabelIconButton: Attach files")}");
            Shows("-- Pick files --");
            Type(DataFile("files-notes.txt") + Path.PathSeparator + DataFile("site-plan.txt"));
            Shows("Note for the files");
            Type($"type {Item("Entry:")} By the door", $"tap {Item("HeaderButton: Attach files")}");
            Until(() => imdb["Attached.ListItems"] == "1,2", "files attached");
            Assert.Equal(("site-plan.txt", "By the door", "Plant room"), (imdb["Attached.2.File.OriginalFilename"], imdb["Attached.2.Note"], imdb["Attached.2.Room"]));
            Assert.Matches(@"^Attached\\File\.[0-9a-f-]{36}\.txt$", imdb["Attached.2.File"]);
            Assert.Equal(File.ReadAllBytes(DataFile("site-plan.txt")), Manager.LoadMessageData(processor.Message, imdb["Attached.2.File"]));

            OpenMenu("Room: Plant room");
            Until(() => MenuRow("files-notes.txt") && MenuRow("site-plan.txt"), "attached files in the menu");
            Type($"tap {Item("LabelIconBadgeButton: Job files")}");
            Shows("ContentButton: files-notes.txt Reports");
        }

        [Fact]
        public void ABinaryDataItemCopiesTheStoredFileItsFieldNamesIntoTheJobOnceWhenTheFormOpens()
        {
            var processor = OpenFilesJob();
            Until(() => Manager.LoadMessage(FilesJob)?.DataPending == false, "job files fetched");
            var checklist = $@"Message\{FilesJob}\Files\checklist.pdf";
            Type($"type {ItemBelow("Label: File to copy", "Entry:")} {checklist}");
            Until(() => processor.Message.Imdb["Original"] == checklist, "path typed");
            HostPlatform.Post(() => processor.NavigateBackCommand.Execute(null));
            Shows("== MessageManager");
            processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), FilesJob);
            Until(() => processor.Message.Imdb["Copy"] == @"Copies\checklist.pdf", "file copied");
            Assert.Equal(File.ReadAllBytes(DataFile("files1-checklist.pdf")), Manager.LoadMessageData(processor.Message, @"Copies\checklist.pdf"));

            Type($"type {ItemBelow("Label: File to copy", "Entry:")} {checklist.Replace("Files", "Reports")}");
            Until(() => processor.Message.Imdb["Original"] != checklist, "other path typed");
            HostPlatform.Post(() => processor.NavigateBackCommand.Execute(null));
            Shows("== MessageManager");
            processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), FilesJob);
            Shows("Import a checklist");
            Assert.Equal(@"Copies\checklist.pdf", processor.Message.Imdb["Copy"]);
        }

        [Fact]
        public void AFileOfAnotherTypeIsRefusedAndACancelledPickLeavesTheJobAsItWas()
        {
            var processor = OpenFilesJob();
            var imdb = processor.Message.Imdb;
            Type($"tap {Item("ShapeButton:")}");
            Shows("-- Pick a file --");
            Type(DataFile("controls1-photo.png"));
            Shows("This type of file can not be used.");
            Type("1");

            Type($"tap {Item("LabelIconButton: Attach files")}");
            Shows("-- Pick files --");
            Type("back");
            Assert.Null(imdb["Report"]);
            Assert.Null(imdb["Attached.ListItems"]);
            Assert.DoesNotContain(Manager.ListMessageFolders(processor.Message, ""), f => f != "Files");
        }

        [Fact]
        public void APickedPdfBecomesAListItemPerPageWithThePagesOwnPdfAndText()
        {
            var processor = OpenFilesJob();
            var imdb = processor.Message.Imdb;
            Type($"tap {Item("Import a checklist")}");
            Shows("-- Pick a file --");
            Type(DataFile("files1-checklist.pdf"));
            Until(() => imdb["Pages.ListItems"] == "1,2", "pages imported");
            Assert.Equal(@"Checklists\files1-checklist.pdf", imdb["Checklist"]);
            Assert.Equal((@"Checklists\files1-checklist.1.pdf", "1", "Gate checklist\nCheck the lock and the hinges", imdb["Checklist"]),
                (imdb["Pages.1.Page"], imdb["Pages.1.Page.PageNumber"], imdb["Pages.1.Page.Text"], imdb["Pages.1.Page.Document"]));
            Assert.Equal(("2", "Meter checklist\nRead the meter and note the value"), (imdb["Pages.2.Page.PageNumber"], imdb["Pages.2.Page.Text"]));
            using (var page = PdfReader.Open(new MemoryStream(Manager.LoadMessageData(processor.Message, imdb["Pages.2.Page"])), PdfDocumentOpenMode.Import))
            {
                Assert.Equal(1, page.PageCount);
                Assert.Equal(imdb["Pages.2.Page.Text"], PdfPageText.Read(page.Pages[0]));
            }

            OpenMenu(@"From Checklists\files1-checklist.pdf");
            Until(() => MenuRow("Page 1: Gate checklist") && MenuRow("Page 2: Meter checklist"), "pages in the menu");
        }

        [Fact]
        public void AFileOpenerLaunchesAPlainCopyOfTheStoredFileAndSaysWhenThereIsNone()
        {
            var processor = OpenFilesJob();
            Until(() => Manager.LoadMessage(FilesJob)?.DataPending == false, "job files fetched");
            var console = new StringWriter();
            var output = Console.Out;
            Console.SetOut(console);
            try
            {
                Type($"tap {Item("LabelButton: Open the job's checklist")}");
                Until(() => console.ToString().Contains("Launcher: "), "file launched");
            }
            finally
            {
                Console.SetOut(output);
            }
            var copy = Path.Combine(Root, ".cache", "checklist.pdf");
            Assert.Contains("Launcher: " + new Uri(copy).AbsoluteUri, console.ToString());
            Assert.Equal(File.ReadAllBytes(DataFile("files1-checklist.pdf")), File.ReadAllBytes(copy));

            Manager.DeleteMessageFile(processor.Message, @"Files\checklist.pdf");
            Type($"tap {Item("LabelButton: Open the job's checklist")}");
            Shows("The file could not be opened.");
            Type("1");
        }
    }
}
