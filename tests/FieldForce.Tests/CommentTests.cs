using System;
using System.IO;
using FieldForce.Host;
using FieldForce.ViewModels;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// The Comments job: stock comments from the package file put in at the cursor, a van's tyres
    /// set wheel by wheel on the wheel page, and a video picked and played.
    /// </summary>
    public partial class AppTests
    {
        static readonly Guid CommentsJob = Guid.Parse("eccf9849-02a0-4ebf-ac53-ecd197cb33cf");

        MessageProcessorViewModel OpenCommentsJob()
        {
            LogIn();
            Shows("Pennine Haulage Ltd");
            var processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), CommentsJob);
            Shows("Walk-round video");
            return processor;
        }

        [Fact]
        public void AStockCommentPickedOnTheCommentsPageLandsInTheCommentAtTheCursor()
        {
            var processor = OpenCommentsJob();
            var imdb = processor.Message.Imdb;
            Type($"type {Item("Editor:")} Hello world");
            Until(() => imdb["Findings"] == "Hello world", "typed text stored");
            Type($"cursor {Item("Editor:")} 5", $"tap {ItemBelow("Editor:", "ShapeButton:")}");
            Shows("LabelIconButton: Garden");
            Type($"tap {Item("LabelIconButton: Walls")}");
            Shows("LabelIconButton: Crack above the front window");
            Type($"tap {Item("LabelIconButton: Crack above the front window")}");
            Until(() => imdb["Findings"] == "HelloCrack above the front window\n world", "comment put in at the cursor");

            // A group of one comment is taken without a choice, and the cursor has moved past the
            // comment put in before.
            Type($"tap {ItemBelow("Editor:", "ShapeButton:")}");
            Shows("LabelIconButton: Garden");
            Type($"tap {Item("LabelIconButton: Garden")}");
            Until(() => imdb["Findings"] == "HelloCrack above the front window\nFence panel blown down\n world", "lone comment put in after the first");
        }

        [Fact]
        public void AWheelsMakeTypeAndDepthSetOnTheWheelPageAreStoredAndShownOnItsAxle()
        {
            var processor = OpenCommentsJob();
            var imdb = processor.Message.Imdb;
            Type($"tap {Item("ContentButton: Front left")}");
            Shows("Depth (mm)");
            Assert.Contains("Picker: \"\" Pirelli (1 Michelin", Screen.Text);
            Type("back");
            Shows("Walk-round video");
            Type($"tap {Item("ContentButton: Front right")}");
            Shows("Depth (mm)");
            Type($"tap {ItemBelow("Depth (mm)", "ShapeButton:") + 2}");
            Shows("You must select the Tyre");
            Type("1");

            Type($"type {Item("1 Michelin")} Michelin", $"type {Item("Label: Wheel Size") + 1} 195/70 R15", $"type {Item("1 Alloy")} Alloy",
                $"type {Item("1 Summer")} Summer", $"type {Item("1 1 |")} 6", $"tap {ItemBelow("Depth (mm)", "ShapeButton:") + 2}");
            Shows("ContentButton: Front right Michelin 195/70 R15 Alloy Summer 6");
            Assert.Equal(("Michelin", "MI", "195/70 R15", "AL", "Summer", "S", "6"), (imdb["Tyres.1.2.Make"], imdb["Tyres.1.2.MakeCode"], imdb["Tyres.1.2.WheelSize"],
                imdb["Tyres.1.2.WheelTypeCode"], imdb["Tyres.1.2.TyreType"], imdb["Tyres.1.2.TyreTypeCode"], imdb["Tyres.1.2.Depth"]));
            Assert.NotNull(imdb["Tyres.LastUpdated"]);
            Assert.Equal("Pirelli", imdb["Tyres.1.1.Make"]);
        }

        [Fact]
        public void APickedVideoIsStoredWithTheJobAndPlayedByLaunchingIt()
        {
            var processor = OpenCommentsJob();
            var imdb = processor.Message.Imdb;
            Type($"tap {ItemBelow("Label: Walk-round video", "RibbonButton:")}");
            Shows("-- Pick a file --");
            Type(DataFile("files-notes.txt"));
            Shows("This type of file can not be used.");
            Type("1");
            Assert.Null(imdb["Walkround"]);

            var video = Path.Combine(Root, "walk round.mp4");
            var data = new byte[] { 0, 0, 0, 24, 102, 116, 121, 112, 109, 112, 52, 50 };
            File.WriteAllBytes(video, data);
            Type($"tap {ItemBelow("Label: Walk-round video", "RibbonButton:")}");
            Shows("-- Pick a file --");
            Type(video);
            Until(() => imdb["Walkround"] == "Videos/Walkround.mp4", "video stored");
            var stored = Path.Combine(Root, "Data", "Message", CommentsJob.ToString(), "Videos", "Walkround.mp4");
            Assert.Equal(data, File.ReadAllBytes(stored));

            var console = new StringWriter();
            var output = Console.Out;
            Console.SetOut(console);
            try
            {
                Type($"tap {ItemBelow("Label: Walk-round video", "ContentButton:")}");
                Until(() => console.ToString().Contains("Launcher: "), "video launched");
            }
            finally
            {
                Console.SetOut(output);
            }
            Assert.Contains("Launcher: " + new Uri(stored).AbsoluteUri, console.ToString());
        }
    }
}
