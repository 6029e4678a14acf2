using System;
using System.Linq;
using FieldForce.Host;
using FieldForce.ViewModels;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// Jobs open on their forms: controls, edits, save, back.
    /// </summary>
    public partial class AppTests
    {
        /// <summary>
        /// The number of the first item on the screen whose line contains text.
        /// </summary>
        static int Item(string text)
        {
            var line = Screen.Text.Split('\n').First(l => l.Contains(text));
            return int.Parse(line.Substring(0, line.IndexOf('.')));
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
    }
}
