using System;
using System.Linq;
using FieldForce.Host;
using FieldForce.Model.Controls;
using FieldForce.ViewModels;
using FieldForce.XamlControls;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// The Signature control of the Signatures job: strokes drawn on the signature page (the
    /// host's draw command), kept as SignatureData XML and shown by the form's SignatureDisplay.
    /// </summary>
    public partial class AppTests
    {
        static readonly Guid SignaturesJob = Guid.Parse("d9982602-85f9-4487-a856-fd83a72de4ea");

        MessageProcessorViewModel OpenSignaturesJob()
        {
            LogIn();
            Shows("Northgate Dental");
            var processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), SignaturesJob);
            Shows("Label: Engineer signature");
            return processor;
        }

        /// <summary>
        /// The form's signature displays, in the form's order.
        /// </summary>
        static SignatureDisplay[] SignatureDisplays() => Views<SignatureDisplay>(Application.Current.MainPage).ToArray();

        /// <summary>
        /// What the display draws at 200 x 100.
        /// </summary>
        static SKBitmap Paint(SignatureDisplay display)
        {
            SKBitmap bitmap = null;
            EventHandler<SkiaSharp.Views.Forms.SKPaintSurfaceEventArgs> painted = (s, e) =>
            {
                using var image = e.Surface.Snapshot();
                bitmap = SKBitmap.FromImage(image);
            };
            display.PaintSurface += painted;
            display.Layout(new Rectangle(0, 0, 200, 100));
            display.InvalidateSurface();
            display.PaintSurface -= painted;
            return bitmap;
        }

        [Fact]
        public void StrokesDrawnOnTheSignaturePageAreSavedIntoTheMessageAndShownOnTheForm()
        {
            var processor = OpenSignaturesJob();
            var imdb = processor.Message.Imdb;
            Assert.Null(SignatureDisplays()[0].SignatureData);

            Type($"tap {Item("Label: Customer signature") + 2}");
            Shows("SignatureCanvas: (draw)");
            Type($"draw {Item("SignatureCanvas:")} 10,10 20,30 40,35 60,20", $"draw {Item("SignatureCanvas:")} 10,50 90,50");
            Type($"tap {Item("SignatureCanvas:") + 1}");
            Until(() => imdb["CustomerSignature"] != null, "signature saved");
            Shows("Label: Engineer signature");

            var saved = SignatureData.Parse(imdb["CustomerSignature"]);
            Assert.Equal(new[] { "10,10,20,30;20,30,40,35;40,35,60,20", "10,50,90,50" }, saved.Strokes.Select(s => s.GetSegmentData()));
            Assert.All(saved.Strokes, s => Assert.Equal("#000000", s.Colour));

            var display = SignatureDisplays()[0];
            Until(() => display.SignatureData?.Strokes.Count == 2, "signature shown");
            using var bitmap = Paint(display);
            // The strokes span 80 x 40, drawn 2.45 times as large and centred: the second is the
            // bottom line, from x 2 to 198 at y 99; the first crosses x 100 at y 44.
            Assert.NotEqual(0, bitmap.GetPixel(100, 99).Alpha);
            Assert.NotEqual(0, bitmap.GetPixel(100, 44).Alpha);
            Assert.Equal(0, bitmap.GetPixel(100, 70).Alpha);
        }

        [Fact]
        public void LeavingTheSignaturePageAsksBeforeKeepingTheStrokesAndTheEraserClearsTheSignature()
        {
            var processor = OpenSignaturesJob();
            var imdb = processor.Message.Imdb;
            var signature = imdb["EngineerSignature"];
            var display = SignatureDisplays()[1];
            Assert.Equal("10,40,30,10;30,10,50,40;50,40,70,10", display.SignatureData.Strokes.Single().GetSegmentData());
            // Its corner at 50,40 is drawn at 133,99.
            using (var bitmap = Paint(display))
                Assert.NotEqual(0, bitmap.GetPixel(133, 98).Alpha);

            Type($"tap {Item("Label: Engineer signature") + 2}");
            Shows("SignatureCanvas: (draw)");
            Type($"draw {Item("SignatureCanvas:")} 5,5 50,50", "back");
            Shows("-- Keep the changes? --");
            Type("Cancel");
            Shows("SignatureCanvas: (draw)");
            Type("back");
            Shows("-- Keep the changes? --");
            Type("No");
            Shows("Label: Engineer signature");
            Assert.Equal(signature, imdb["EngineerSignature"]);

            Type($"tap {Item("Label: Engineer signature") + 1}");
            Until(() => imdb["EngineerSignature"] == null && display.SignatureData == null, "signature cleared");
            using (var bitmap = Paint(display))
                Assert.All(bitmap.Pixels, p => Assert.Equal(0, p.Alpha));
        }
    }
}
