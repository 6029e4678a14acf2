using System;
using System.Collections.Generic;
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
    }
}
