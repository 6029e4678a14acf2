using System;
using System.Linq;
using FieldForce.Host;
using FieldForce.ViewModels;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// Lists shown as a grid and side by side: the Grids form of Juniper School's job.
    /// </summary>
    public partial class AppTests
    {
        static readonly Guid GridsJob = Guid.Parse("ceaeac66-4736-4928-9af8-06148e12df2e");

        /// <summary>
        /// The number of the n-th item on the screen (from 0) whose line contains text.
        /// </summary>
        static int Item(string text, int n)
        {
            HostPlatform.RunUntil(() => Screen.Text.Split('\n').Count(l => l.Contains(text)) > n, 20000);
            var lines = Screen.Text.Split('\n').Where(l => l.Contains(text)).ToArray();
            Assert.True(lines.Length > n, $"not {n + 1} times on the screen: {text}\n{Screen.Text}");
            return int.Parse(lines[n].Substring(0, lines[n].IndexOf('.')));
        }

        /// <summary>
        /// The number of the first empty entry on the screen.
        /// </summary>
        static int EmptyEntry()
        {
            HostPlatform.RunUntil(() => Screen.Text.Split('\n').Any(l => l.EndsWith(". Entry: \"\"")), 20000);
            var line = Screen.Text.Split('\n').First(l => l.EndsWith(". Entry: \"\""));
            return int.Parse(line.Substring(0, line.IndexOf('.')));
        }

        [Fact]
        public void RowsAddedEditedAndRemovedInADataGridChangeTheJobsListAndHorizontalItemsShowThem()
        {
            LogIn();
            var messages = (MessageManagerViewModel)Manager.FetchCurrentViewModel();
            var processor = Open(messages, GridsJob);
            var imdb = processor.Message.Imdb;
            Shows("Label: Name ▲");
            Shows("LayoutCanvasButton: Attic First");
            Shows("LayoutCanvasButton: Kitchen Ground");
            Until(() => imdb["Rooms.ListItems"] == "2,1", "rows sorted by name");

            Type($"tap {Item("ShapeButton: Add")}");
            Until(() => imdb["Rooms.ListItems"] == "2,1,3", "row added");
            Type($"type {EmptyEntry()} Cellar");
            Until(() => imdb["Rooms.3.Name"] == "Cellar", "new row named");
            Shows("LayoutCanvasButton: Cellar");

            Type($"tap {Item("ShapeButton: Open", 1)}");
            Shows("Label: Room Kitchen");
            var room = processor.FetchCurrentMessageProcessor();
            Type($"type {Item("Entry: \"\" 2")} 4");
            Until(() => room.Imdb["Rooms.1.Windows"] == "4", "edit in the row's form");
            Assert.Equal("2", imdb["Rooms.1.Windows"]);
            Type($"tap {Item("Button: Back")}");
            Until(() => imdb["Rooms.1.Windows"] == "4", "edit kept on leaving the row's form");
            Shows("Label: Name ▲");

            Type($"tap {Item("ShapeButton: Delete", 0)}");
            Shows("Remove this item?");
            Type("1");
            Until(() => imdb["Rooms.ListItems"] == "1,3" && imdb["Rooms.2.Name"] == null, "row removed");
            Until(() => !Screen.Text.Contains("Attic"), "removed item gone");
            Until(() => imdb["Rooms.Count"] == "2", "the item template's UpdateScript run");

            Run(Manager.NavigateBackAsync);
            Shows("== MessageManager");
            var saved = Manager.LoadMessage(GridsJob).Imdb;
            Assert.Equal("1,3", saved["Rooms.ListItems"]);
            Assert.Equal("4", saved["Rooms.1.Windows"]);
            Assert.Equal("Cellar", saved["Rooms.3.Name"]);
        }

        [Fact]
        public void AnItemInUseIsNotRemovedAndHorizontalItemsSearchAddAndSelectButtonsWorkOnTheJob()
        {
            LogIn();
            var messages = (MessageManagerViewModel)Manager.FetchCurrentViewModel();
            var processor = Open(messages, GridsJob);
            var imdb = processor.Message.Imdb;
            Shows("LayoutCanvasButton: Kitchen Ground");

            imdb["Visit.Room"] = "Lookup:Rooms.1.";
            Type($"tap {Item("ShapeButton: Delete", 1)}");
            Shows("This item is in use and can not be removed.");
            Type("1");
            Assert.Equal("2,1", imdb["Rooms.ListItems"]);

            Type($"type {EmptyEntry()} kitch");
            Until(() => !Screen.Text.Contains("LayoutCanvasButton: Attic"), "search narrows the items");
            Shows("LayoutCanvasButton: Kitchen Ground");

            Type($"tap {Item("Label: Rooms side by side") + 1}");
            Until(() => Screen.Text.Split('\n').Any(l => l.EndsWith("Label: Room")), "new item's form");
            Type($"type {EmptyEntry()} Porch", $"tap {Item("Button: Back")}");
            Until(() => imdb["Rooms.ListItems"] == "2,1,3" && imdb["Rooms.3.Name"] == "Porch", "item added through its form");

            Type($"tap {Item("Label: Checks") + 1}");
            Until(() => imdb["Checks.Power"] == "True" && imdb["Checks.Water"] == "True", "all selected");
            Type($"tap {Item("Label: Checks") + 2}");
            Until(() => imdb["Checks.Power"] == "False" && imdb["Checks.Water"] == "False", "none selected");
        }
    }
}
