using System;
using System.Collections.Generic;
using System.Linq;
using FieldForce.Host;
using FieldForce.MessageProcessors;
using FieldForce.Templates;
using FieldForce.Model;
using FieldForce.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// Jobs open on their forms: controls, edits, save, back.
    /// </summary>
    public partial class AppTests
    {
        /// <summary>
        /// The number of the first item on the screen whose line contains text, once it shows.
        /// </summary>
        static int Item(string text)
        {
            HostPlatform.RunUntil(() => Screen.Text.Contains(text), 20000);
            var screen = Screen.Text;
            var line = screen.Split('\n').FirstOrDefault(l => l.Contains(text)) ?? throw new Xunit.Sdk.XunitException($"not on the screen: {text}\n{screen}");
            return int.Parse(line.Substring(0, line.IndexOf('.')));
        }

        /// <summary>
        /// Taps the chrome's Menu button until the menu's row shows; the menu keeps its state from
        /// page to page, so the first tap may close it.
        /// </summary>
        static void OpenMenu(string row)
        {
            for (var tap = 0; tap < 2 && !Screen.Text.Contains(row); tap++)
            {
                Type($"tap {Item("Button: Menu")}");
                HostPlatform.RunUntil(() => Screen.Text.Contains(row), 2000);
            }
            Shows(row);
        }

        [Fact]
        public void AnOpenedJobShowsItsFormAndItsEditsAreKeptWhenItIsLeftAndOpenedAgain()
        {
            LogIn();
            var messages = (MessageManagerViewModel)Manager.FetchCurrentViewModel();
            var processor = Open(messages, Job1);
            Shows("Inspection of Acme Ltd");
            Shows("Editor:");
            Type($"type {Item("Editor:")} Gate broken", $"tap {Item("Switch:")}");
            Until(() => processor.Message.Imdb["Notes"] == "Gate broken" && processor.Message.Imdb["Safe"] == "True", "edits in the message");
            Shows("Label: Safe");

            HostPlatform.Post(() => processor.NavigateBackCommand.Execute(null));
            Shows("== MessageManager");
            Assert.Equal("Gate broken", Manager.LoadMessage(Job1).Imdb["Notes"]);
            Open(messages, Job1);
            Shows("Gate broken");
            Shows("Switch: on");
        }
    
        static IEnumerable<Element> Views(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Views));

        [Fact]
        public void AnEFolderPageShowsTheContextOfTheActionOnShow()
        {
            var processor = OpenFilesJob();
            var efolder = (EFolderMessageProcessor)processor.FetchCurrentMessageProcessor();
            Until(() => efolder.MessageProcessor != null && Views(Application.Current.MainPage).OfType<MessageProcessorContextSelector>()
                .Any(s => s.Content?.BindingContext == efolder.MessageProcessor), "the action's context");
        }

        [Fact]
        public void LeavingAnEFolderJobLeavesNoMenuShown()
        {
            OpenFilesJob();
            OpenMenu("Job files");
            Shows("MenuContentFiller");
            Type("back");
            Shows("== MessageManager");
            Assert.DoesNotContain("MenuContentFiller", Screen.Text);
        }

        [Fact]
        public void AJobCreatedFromTheMessageManagerIsSavedAsALocalMessageAndItsEFolderMenuOpensEachAction()
        {
            LogIn();
            var messages = (MessageManagerViewModel)Manager.FetchCurrentViewModel();
            HostPlatform.Post(() => messages.CreateMessageCommand.Execute("Visit=demo-package"));
            Until(() => Manager.FetchCurrentViewModel() is MessageProcessorViewModel p && p.Message?.Form == "Visit", "created job open");
            var processor = (MessageProcessorViewModel)Manager.FetchCurrentViewModel();
            Shows("Site visit");

            OpenMenu("LabelIconBadgeButton: Parts 2");
            Type($"tap {Item("Parts 2")}");
            Shows("Second part");
            Type($"type {Item("Entry:")} Valve");
            Until(() => processor.Message.Imdb["Part1"] == "Valve", "part typed");
            OpenMenu("LabelIconButton: More");
            Type($"tap {Item("LabelIconButton: More")}");
            Until(() => !Screen.Text.Contains("Parts 2"), "group folded");

            HostPlatform.Post(() => processor.NavigateBackCommand.Execute(null));
            Shows("== MessageManager");
            var created = Assert.Single(Manager.Messages, m => m.Form == "Visit");
            Assert.Equal(MessageSource.Local, created.MessageSource);
            Assert.Equal("Valve", Manager.LoadMessage(created.Id).Imdb["Part1"]);
        }

        [Fact]
        public void AFormActionAsksForItsConfirmationSendsItsMessageToTheOfficeAndClosesTheJob()
        {
            LogIn();
            var messages = (MessageManagerViewModel)Manager.FetchCurrentViewModel();
            var processor = Open(messages, Job1);
            Shows("HeaderButton: Complete");
            Shows("Editor:");
            Type($"type {Item("Editor:")} All done");
            Type($"tap {Item("HeaderButton: Complete")}");
            Shows("Signed off by");
            Type($"type {Item("Entry:")} Ann Inspector");
            Type($"tap {Item("HeaderButton: Complete")}");
            Shows("== MessageManager");
            Until(() => Manager.LoadMessage(Job1) == null && Manager.ListFolders("Uploads").Length == 0 && Manager.ListFiles("Complete").Length == 0, "job closed and sent");

            var office = new FormsService.Rest.Connector.Client(address);
            office.LoginAsync("demo", "office", "secret").Wait();
            var report = office.MessageFetchAsync(office.MessageListAsync().Result.Single(m => m.Form == "InspectionReport").Id).Result;
            Assert.Equal(Job1, report.ThreadId);
            Assert.Equal("All done", report.Imdb["Notes"]);
            Assert.Equal("Ann Inspector", report.Imdb["SignedOffBy"]);
            Assert.DoesNotContain(ServerClient().MessageListAsync().Result, m => m.Id == Job1);
        }

        [Fact]
        public void AJobKeptAsATemplateGivesItsValuesToTheJobsGeneratedFromIt()
        {
            LogIn();
            var messages = (MessageManagerViewModel)Manager.FetchCurrentViewModel();
            var processor = Open(messages, Job1);
            processor.Message.Imdb["Notes"] = "Bring ladder";
            HostPlatform.Post(() => processor.ExportTemplateCommand.Execute(null));
            Shows("kept as the template of Inspection");
            Type("1");

            Manager.GenerateFromTemplate("Inspection", "demo-package", true);
            var generated = Assert.Single(Manager.Messages, m => m.MessageSource == MessageSource.Local);
            Assert.Equal("Bring ladder", generated.Imdb["Notes"]);
            Assert.Equal("Acme Ltd", generated.Imdb["Customer"]);
            Assert.NotEqual(Job1.ToString(), generated.Imdb["Message.Id"]);
        }
    
        static readonly Guid ControlsJob1 = Guid.Parse("e1485a4d-8577-46b7-b107-f1d4eb3e9ad1");
        static readonly Guid ControlsJob2 = Guid.Parse("6d1f3b72-8e4a-4c59-b0d7-3a9e2c5f8b41");
        static readonly Guid ControlsJob3 = Guid.Parse("343aad88-b972-4a32-b43f-5fa3b4b66f32");

        [Fact]
        public void TheFormControlsShowTheJobsValuesAndWhatIsPickedInThemReachesTheJob()
        {
            LogIn();
            var messages = (MessageManagerViewModel)Manager.FetchCurrentViewModel();
            var processor = Open(messages, ControlsJob2);
            Shows("Label: Result");
            Type($"type {Item("(1 Good | 2 Fair | 3 Poor)")} Fair");
            Type($"tap {Item("LabelButton: Torch")}");
            Type($"tap {Item("LabelButton: Fail")}");
            Until(() => processor.Message.Imdb["Condition"] == "Fair" && processor.Message.Imdb["Extras"] == "Torch" && processor.Message.Imdb["Result"] == "Fail", "choices in the job");
            Shows("Chosen: Fair |");

            Run(Manager.NavigateBackAsync);
            processor = Open(messages, ControlsJob3);
            Shows("DatePicker: -");
            Type($"type {Item("DatePicker: -")} 2025-03-01");
            Until(() => processor.Message.Imdb["VisitDate"]?.StartsWith("2025-03-01") == true, "date in the job");
            Assert.DoesNotContain("Extra work notes", Screen.Text);
            Type($"tap {Item("Switch:")}");
            Shows("Extra work notes");
            Shows("Inside a Dynamic");

            Run(Manager.NavigateBackAsync);
            processor = Open(messages, ControlsJob1);
            Shows("Crane Joinery Ltd needs a reference");
            Type($"type {Item("Entry:")} R-1");
            Until(() => !Screen.Text.Contains("needs a reference"), "validator satisfied");
            Shows("5 Quay Road");
        }
    
        [Fact]
        public void AnItemsEntryOfAnEFolderListsTheItemsThatPassItsFilterAndOpensEach()
        {
            LogIn();
            var messages = (MessageManagerViewModel)Manager.FetchCurrentViewModel();
            var processor = Open(messages, Guid.Parse("f79d6d06-de77-4dc4-a448-d3b8baa5751d"));
            Shows("Floor whose rooms");
            OpenMenu("Floor: Ground");
            Assert.Contains("Kitchen", Screen.Text);
            Assert.DoesNotContain("Bedroom", Screen.Text);
            Type($"tap {Item("Kitchen")}");
            Shows("Label: Windows");
            Type($"type {Item("Entry:")} Big kitchen");
            Until(() => processor.Message.Imdb["Rooms.1.Name"] == "Big kitchen", "item edited");

            processor.Message.Imdb["Floor"] = "First";
            OpenMenu("Bedroom");
            Until(() => Screen.Text.Split('\n').Where(l => l.Contains("LabelIconBadgeButton")).All(l => !l.Contains("kitchen")), "filter follows the floor");
        }
    }
}
