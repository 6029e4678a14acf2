using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FieldForce.Host;
using FieldForce.ViewModels;
using FieldForce.XamlControls;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// Markers on images, on the Annotations job: an annotation's defects placed by touching its
    /// image's zones, and a damage check's markers placed on its photo.
    /// </summary>
    public partial class AppTests
    {
        static readonly Guid AnnotationsJob = Guid.Parse("76d024c4-7b88-484f-93de-ee082161d2f4");

        static string VanImage => Path.Combine(AppContext.BaseDirectory, "Data", "packages", "demo-package", "Annotations.Van.png");

        MessageProcessorViewModel OpenAnnotationsJob()
        {
            LogIn();
            Shows("Orchard Vans Ltd");
            var processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), AnnotationsJob);
            Shows("Defects on the van");
            return processor;
        }

        /// <summary>
        /// What the canvas paints when it is painted again.
        /// </summary>
        static SKBitmap Painted(SKCanvasView canvas)
        {
            SKBitmap painted = null;
            void Snapshot(object sender, SKPaintSurfaceEventArgs e)
            {
                using var image = e.Surface.Snapshot();
                painted = SKBitmap.FromImage(image);
            }
            canvas.PaintSurface += Snapshot;
            try
            {
                canvas.InvalidateSurface();
            }
            finally
            {
                canvas.PaintSurface -= Snapshot;
            }
            return painted;
        }

        static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);

        [Fact]
        public void ADefectMarkedInAZoneOfTheImageIsSavedWithItsValuesAndDrawnNumberedOnTheImage()
        {
            var processor = OpenAnnotationsJob();
            var imdb = processor.Message.Imdb;
            // The 400x300 van is fitted into the 360x300 canvas at 0.9, 15 pixels down.
            Shows("AnnotationCanvas: (draw)");
            Type($"draw {Item("AnnotationCanvas:")} 20,280");
            HostPlatform.RunUntil(() => false, 500);
            Shows("Label: Defects on the van");
            Assert.Null(imdb["Defects.ListItems"]);

            Type($"draw {Item("AnnotationCanvas:")} 90,168");
            Shows("Label: Defect 1");
            Shows("Label: Cab");
            Type($"type {Item("Entry:")} Cracked mirror", $"tap {Item("Button: Back")}");
            Until(() => imdb["Defects.ListItems"] == "1" && Screen.Text.Contains("Cab Cracked mirror 1"), "defect listed");
            Assert.Equal(("Cab", "Cab", "1", "Cracked mirror"), (imdb["Defects.1.Id"], imdb["Defects.1.Area"], imdb["Defects.1.Number"], imdb["Defects.1.Note"]));
            Assert.Equal(100, Number(imdb["Defects.1.X"]), 1);
            Assert.Equal(170, Number(imdb["Defects.1.Y"]), 1);

            var canvas = Views<AnnotationCanvas>(Application.Current.MainPage).Single();
            using (var painted = Painted(canvas))
            {
                Assert.Equal(Manager.Branding.HighlightBackground.ToSKColor(), painted.GetPixel(82, 168));
                Assert.Equal(new SKColor(40, 90, 170), painted.GetPixel(60, 168));
            }

            HostPlatform.Post(() => processor.NavigateBackCommand.Execute(null));
            Shows("== MessageManager");
            Assert.Equal("Cracked mirror", Manager.LoadMessage(AnnotationsJob).Imdb["Defects.1.Note"]);
        }

        [Fact]
        public void ADeletedDefectTakesItsValuesAlongAndTheOthersAreNumberedAgain()
        {
            var processor = OpenAnnotationsJob();
            var imdb = processor.Message.Imdb;
            Type($"tap {Item("RibbonButton:")}");
            Until(() => Views<AnnotationCanvas>(Application.Current.MainPage).Any(c => c.Height > 600), "canvas full screen");
            // Full screen the van is fitted at 0.9, 185 pixels down.
            Type($"draw {Item("AnnotationCanvas:")} 250,320");
            Shows("Label: Load box");
            Type($"tap {Item("Button: Back")}");
            Shows("AnnotationCanvas: (draw)");
            Type($"draw {Item("AnnotationCanvas:")} 90,340");
            Shows("Label: Cab");
            Type($"tap {Item("Button: Back")}");
            Until(() => !Screen.Text.Contains("Label: Cab"), "defect's form left");
            Type($"tap {Item("Button: Back")}");
            Until(() => Screen.Text.Contains("Load box 1") && Screen.Text.Contains("Cab 2"), "defects listed");

            Type($"tap {Item("Load box 1") + 1}");
            Shows("Remove this item?");
            Type("Yes");
            Until(() => Screen.Text.Contains("Cab 1") && !Screen.Text.Contains("Load box"), "defect removed");
            Assert.Equal(("2", "1"), (imdb["Defects.ListItems"], imdb["Defects.2.Number"]));
            Assert.DoesNotContain(imdb.GetKeys("Defects.1."), k => imdb[k] != null);
        }

        [Fact]
        public void MarkersPlacedOnADamageCheckPhotoAreSavedInItsXmlAndDrawnOverThePhoto()
        {
            var processor = OpenAnnotationsJob();
            var imdb = processor.Message.Imdb;
            Type($"tap {Item("Label: Damage to the van") + 1}");
            Shows("(*.png, *.jpg");
            Type(VanImage);
            Until(() => imdb["Damage"] != null, "photo stored");
            var data = XElement.Parse(imdb["Damage"]);
            Assert.Equal(("400", "300"), (data.Attribute("width").Value, data.Attribute("height").Value));
            Assert.Equal(File.ReadAllBytes(VanImage), Manager.LoadMessageData(processor.Message, data.Attribute("remoteimageurl").Value));

            // The photo is fitted into the 360x640 page at 0.9, 185 pixels down; a touch above it
            // places nothing.
            Type($"tap {Item("ContentButton:")}");
            Shows("DamageCheckViewer: (draw)");
            Type($"draw {Item("DamageCheckViewer:")} 180,50", $"draw {Item("DamageCheckViewer:")} 180,320", $"type {Item("Picker:")} Dent",
                $"draw {Item("DamageCheckViewer:")} 90,250", $"draw {Item("DamageCheckViewer:")} 300,300", $"tap {Item("HeaderButton: Undo")}", $"tap {Item("HeaderButton: Save")}");
            Shows("Label: Damage to the van");
            var markers = XElement.Parse(imdb["Damage"]).Descendants("DamageMarker").ToArray();
            Assert.Equal(new[] { "1", "2" }, markers.Select(m => m.Attribute("level").Value));
            Assert.Equal((200d, 150d), (Number(markers[0].Attribute("x").Value), Number(markers[0].Attribute("y").Value)));
            Assert.Equal((100d, 72.2d), (Number(markers[1].Attribute("x").Value), Number(markers[1].Attribute("y").Value)));
            Assert.Equal(("#FF0000", "#FFFFFF"), (markers[0].Attribute("backgroundcolor").Value, markers[0].Attribute("textcolor").Value));

            // On the form the photo is fitted into 360x320 at 0.9, 25 pixels down: the first
            // marker, red at 80%, is over the blue load box.
            var viewer = Views<DamageCheckViewer>(Application.Current.MainPage).Single();
            viewer.Layout(new Rectangle(0, 0, 360, 320));
            using (var painted = Painted(viewer))
            {
                var marker = painted.GetPixel(174, 160);
                Assert.True(marker.Red > 200 && marker.Green < 40 && marker.Blue < 60, $"marker {marker}");
                Assert.Equal(new SKColor(60, 120, 200), painted.GetPixel(200, 160));
            }
        }
    }
}
