using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FieldForce.Host;
using FieldForce.ViewModels;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// Form scripts and their actions, run on a new job on the Scripts form.
    /// </summary>
    public partial class AppTests
    {
        static readonly Guid ScriptsJob = Guid.Parse("80c03f19-448f-4a3f-811f-cf6a7ee427c3");

        [Fact]
        public void TheScriptsJobOpensFromTheJobListAndAPushRunsItsNamedScript()
        {
            LogIn();
            var processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), ScriptsJob);
            Shows("Stamp it");
            Type("push Action=ExecuteScript ScriptName=Values");
            Until(() => processor.Message.Imdb["Code"] == "3/2" && processor.Message.Imdb["Parts.2.Line"] == "5 x Seal", "the job's script run");
        }

        /// <summary>
        /// Logs in and opens a new job on the form.
        /// </summary>
        MessageProcessorViewModel OpenNew(string form)
        {
            LogIn();
            Run(() => Manager.LoadMessageProcessorAsync(new Dictionary<string, string> { ["Action"] = "Create", ["Form"] = form, ["ConfigurationPackage"] = "demo-package" }));
            Until(() => Manager.FetchCurrentViewModel() is MessageProcessorViewModel p && p.Message?.Form == form, "new job open");
            return (MessageProcessorViewModel)Manager.FetchCurrentViewModel();
        }

        static string[] RunScript(MessageProcessorViewModel processor, string name)
        {
            string[] results = null;
            Run(async () => results = await processor.ExecuteScriptAsync(name, processor.Message.Imdb, ""));
            return results;
        }

        [Fact]
        public void AValidationScriptRefusesBadInputWithItsMessagesAndPassesGoodInput()
        {
            var processor = OpenNew("Scripts");
            var imdb = processor.Message.Imdb;
            Assert.Equal(new[] { "A reference is needed" }, RunScript(processor, "Check"));

            imdb["Reference"] = "X-12345678";
            imdb["Extras"] = "Ladder,Torch,Gloves";
            Assert.Equal(new[] { "X-12345678 is not a reference", "X-12345678 is too long", "At most two extras, not 3" }, RunScript(processor, "Check"));

            imdb["Reference"] = "R-7";
            imdb["Extras"] = "Ladder";
            Assert.Empty(RunScript(processor, "Check"));
            Assert.Equal("3", imdb["Reference.Length"]);
        }

        [Fact]
        public void ValueScriptsWriteWhatTheirActionsWorkOut()
        {
            var processor = OpenNew("Scripts");
            var imdb = processor.Message.Imdb;
            imdb["Reference"] = "R-7";
            imdb["Extras"] = "Ladder,Torch";
            imdb["Parts.ListItems"] = "1,2,3";
            foreach (var (index, name, qty, fitted) in new[] { ("1", "Valve", "2", "True"), ("2", "Seal", "5", "False"), ("3", "Pipe", "1.5", "True") })
            {
                imdb[$"Parts.{index}.Name"] = name;
                imdb[$"Parts.{index}.Qty"] = qty;
                imdb[$"Parts.{index}.Fitted"] = fitted;
            }
            imdb["Source"] = Job1.ToString();

            Assert.Empty(RunScript(processor, "Values"));
            Assert.Equal("3/2", imdb["Code"]);
            Assert.Equal("2, 0, 4", imdb["Joined"]);
            Assert.Equal("f0fd51b48831b90d1db62e3ec09fee7b", imdb["Hash"]);
            Assert.Equal("01:02", imdb["Duration"]);
            Assert.Equal("5400", imdb["Seconds"]);
            Assert.Equal("09:32", imdb["Finish"]);
            Assert.Equal("4", imdb["Parts.Fitted"]);
            Assert.Equal("5 x Seal", imdb["Parts.2.Line"]);
            Assert.Equal("True", imdb["Parts.2.Checked"]);
            Assert.Null(imdb["Parts.1.Checked"]);
            Assert.Equal("Acme Ltd", imdb["Customer"]);
            Assert.Null(imdb["Status"]);
        }
    
        [Fact]
        public void DeviceActionsReachTheirStandInsAndNavigationActionsShowTheirScreens()
        {
            Directory.CreateDirectory(Root);
            File.WriteAllText(Path.Combine(Root, "location.txt"), "51.5,-0.12,8");
            var processor = OpenNew("Scripts");
            var imdb = processor.Message.Imdb;
            imdb["Reference"] = "R-7";
            imdb["Picture"] = Convert.ToBase64String(new byte[] { 1, 2, 3 });
            var console = new StringWriter();
            var output = Console.Out;
            Console.SetOut(console);
            try
            {
                Assert.Empty(RunScript(processor, "Devices"));
            }
            finally
            {
                Console.SetOut(output);
            }
            Assert.Equal("51.5,-0.12", imdb["Here"]);
            Assert.Equal("8", imdb["Here.Accuracy"]);
            Assert.Contains("SMS to 07700900123: On my way, R-7", File.ReadAllText(Path.Combine(Root, "sms.txt")));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(Root, "Album", "site-R-7.png")));
            Assert.Contains("Launcher: https://example.org/jobs/R-7", console.ToString());
            Assert.Contains("Launcher: geo:51.5,-0.12", console.ToString());

            RunScript(processor, "Sheet");
            Shows("Weather");
            Type("Wet");
            Until(() => imdb["Weather"] == "Wet", "sheet choice");

            RunScript(processor, "Form");
            Shows("Label: Customer");
            Type($"type {Item("Entry:")} Survey Co");
            Until(() => Screen.Text.Contains("Survey Co"), "typed");
            Assert.Null(imdb["Survey.Customer"]);
            Type("back");
            Until(() => imdb["Survey.Customer"] == "Survey Co", "form values kept on leaving it");
            Shows("Label: Reference");

            RunScript(processor, "Popup");
            Shows("Popup note");
            Type($"type {Item("Entry:")} Gate code 4321");
            Until(() => imdb["PopupNote"] == "Gate code 4321", "popup edits the job");
            Type("back");
            Until(() => !Screen.Text.Contains("Popup note"), "popup closed");
        }
    
        [Fact]
        public void AWorkflowActionRunsThePackagesWorkflowAndWritesItsResultIntoTheJob()
        {
            var processor = OpenNew("Scripts");
            var imdb = processor.Message.Imdb;
            imdb["Reference"] = "R-7";
            Assert.Equal(new[] { "No workflow R-7" }, RunScript(processor, "Workflow"));
            Assert.Equal("3", imdb["Totals.Total"]);
            Assert.Equal("R-7", imdb["Totals.By"]);
            Assert.Equal("R-7", imdb["Totals.Reference"]);
        }
    
        [Fact]
        public void ScriptFormAndFormActionButtonsRunTheirScriptOpenTheirFormAndSendTheirMessage()
        {
            var processor = OpenNew("Scripts");
            var imdb = processor.Message.Imdb;
            Shows("Stamp it");
            Type($"tap {Item("Stamp it")}");
            Shows("Stamped without a reference");
            Type("1");
            Assert.Equal("Yes ", imdb["Stamped"]);

            Type($"tap {Item("Open the survey")}");
            Shows("Label: Customer");
            Type("back");
            Shows("Send the report");

            imdb["Reference"] = "R-9";
            Type($"tap {Item("Send the report")}");
            Shows("== MessageManager");
            var office = new FormsService.Rest.Connector.Client(address);
            office.LoginAsync("demo", "office", "secret").Wait();
            Until(() => Manager.ListFolders("Uploads").Length == 0 && Manager.ListFiles("Complete").Length == 0, "report sent");
            Assert.Contains(office.MessageListAsync().Result, m => m.Form == "ScriptReport");
            Assert.Equal("R-9", Assert.Single(Manager.Messages, m => m.Id == processor.Message.Id).Imdb["Reference"]);
        }
    }
}
