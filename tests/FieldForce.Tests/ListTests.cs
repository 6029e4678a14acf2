using System;
using System.IO;
using System.Linq;
using FieldForce.Host;
using FieldForce.ViewModels;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// The list controls of the Lists1 job: Items, ItemSelector, ItemsViewer and Grid.
    /// </summary>
    public partial class AppTests
    {
        static readonly Guid ListsJob = Guid.Parse("44aa092e-c2ce-49a5-84f0-a7b8392b1483");

        /// <summary>
        /// The number of the first item containing text below the first line containing heading.
        /// </summary>
        static int ItemBelow(string heading, string text)
        {
            HostPlatform.RunUntil(() => Screen.Text.Split('\n').SkipWhile(l => !l.Contains(heading)).Skip(1).Any(l => l.Contains(text)), 20000);
            var below = Screen.Text.Split('\n').SkipWhile(l => !l.Contains(heading)).Skip(1).FirstOrDefault(l => l.Contains(text)) ?? throw new Xunit.Sdk.XunitException($"not below {heading}: {text}\n{Screen.Text}");
            return int.Parse(below.Substring(0, below.IndexOf('.')));
        }

        [Fact]
        public void RowsAddedEditedAndRemovedInItemsAndItemSelectorChangeTheListsAndItemsViewerShowsThem()
        {
            LogIn();
            Shows("Ivy Court Ltd");
            var messages = (MessageManagerViewModel)Manager.FetchCurrentViewModel();
            var processor = Open(messages, ListsJob);
            var imdb = processor.Message.Imdb;
            Shows("ContentButton: Study 3");

            // The Items' add button, after its import and attach buttons, opens the form of a new item.
            Type($"tap {ItemBelow("Label: Customer", "Label: Rooms") + 3}");
            Shows("Room name");
            Type($"type {Item("Room name") + 1} Kitchen", $"type {Item("Label: Windows") + 1} 2");
            HostPlatform.Post(() => processor.NavigateBackCommand.Execute(null));
            Until(() => imdb["Rooms.ListItems"] == "1,2,3" && imdb["Rooms.3.Name"] == "Kitchen", "item added");
            Shows("ContentButton: Kitchen 2");
            Shows("Entry: \"\" Kitchen");

            Type($"tap {Item("ContentButton: Hall 1")}");
            Shows("Room name");
            Type($"type {Item("Room name") + 1} Hallway");
            HostPlatform.Post(() => processor.NavigateBackCommand.Execute(null));
            Until(() => imdb["Rooms.1.Name"] == "Hallway", "item edited");
            Shows("ContentButton: Hallway 1");

            Type($"tap {ItemBelow("Rooms to paint", "ContentButton: Hallway")}");
            Until(() => imdb["Painted.ListItems"] == "1,2", "item chosen");
            Type($"tap {ItemBelow("Rooms to paint", "ContentButton: Hallway")}", $"tap {ItemBelow("Rooms to paint", "ContentButton: Kitchen")}");
            Until(() => imdb["Painted.ListItems"] == "2,3", "choice changed");

            // An item's delete button follows its row; removing it drops it from the choice too.
            Type($"tap {Item("ContentButton: Study 3") + 1}");
            Shows("Remove this item?");
            Type("1");
            Until(() => imdb["Rooms.ListItems"] == "1,3" && imdb["Painted.ListItems"] == "3" && imdb["Rooms.2.Name"] == null, "item removed");
            Until(() => !Screen.Text.Contains("Study"), "item gone from the lists");
        }

        [Fact]
        public void ItemsImportsTheRowsOfAPickedCsvFileAndAttachesPickedPhotosAsNewItems()
        {
            LogIn();
            var processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), ListsJob);
            var imdb = processor.Message.Imdb;
            Shows("ContentButton: Study 3");
            Type($"tap {Item("Import")}");
            Shows("-- Pick a file --");
            Type(DataFile("rooms.csv"));
            Until(() => imdb["Rooms.ListItems"] == "1,2,3,4" && imdb["Rooms.3.Windows"] == "2" && imdb["Rooms.4.Name"] == "Loft, east", "rows imported");
            Shows("ContentButton: Loft, east 1");

            Type($"tap {Item("Import") + 1}");
            Shows("-- Pick files --");
            Type(DataFile("controls1-photo.png"));
            Until(() => imdb["Rooms.ListItems"] == "1,2,3,4,5" && imdb["Rooms.5.Name"] == "controls1-photo.png", "photo attached");
            Assert.Equal(File.ReadAllBytes(DataFile("controls1-photo.png")), Manager.LoadMessageData(processor.Message, imdb["Rooms.5.Rooms"]));
            Shows("ContentButton: controls1-photo.png");
        }

        [Fact]
        public void ItemsViewerAddsAndRemovesItemsInTheFormAndAGridRowEditsTheJob()
        {
            LogIn();
            Shows("Ivy Court Ltd");
            var messages = (MessageManagerViewModel)Manager.FetchCurrentViewModel();
            var processor = Open(messages, ListsJob);
            var imdb = processor.Message.Imdb;
            Shows("Label: Length");

            Type($"tap {Item("Label: Room details") + 1}");
            Until(() => imdb["Rooms.ListItems"] == "1,2,3", "item added");
            Until(() => Screen.Text.Split('\n').Count(l => l.EndsWith("Label: Room")) == 3, "its controls shown");
            // The lists above show the new, unnamed item too, maybe after its controls: the lines
            // are numbered once all are drawn.
            Until(() => Screen.Text.Split('\n').Count(l => l.EndsWith("ContentButton: ContentButton")) == 2, "new item listed");
            var entry = Screen.Text.Split('\n').Last(l => l.EndsWith("Label: Room"));
            Type($"type {int.Parse(entry.Substring(0, entry.IndexOf('.'))) + 1} Loft");
            Until(() => imdb["Rooms.3.Name"] == "Loft", "new item named");
            Shows("ContentButton: Loft");

            Type($"tap {ItemBelow("Label: Room details", "RibbonButton")}", "1");
            Until(() => imdb["Rooms.ListItems"] == "2,3" && imdb["Rooms.1.Name"] == null, "first item removed");
            Until(() => !Screen.Text.Contains("Hall"), "first item gone");

            Type($"type {Item("Label: Width") + 1} 4", $"type {Item("Label: Length") + 1} 5");
            Until(() => imdb["Width"] == "4" && imdb["Length"] == "5", "grid values in the job");
        }
    }
}
