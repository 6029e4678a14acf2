using System;
using System.IO;
using System.Linq;
using FieldForce.Host;
using FieldForce.ViewModels;
using FieldForce.XamlControls;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// The Photo control of the Photos job: a picked picture kept with the job, shown, and edited
    /// on its edit and crop pages.
    /// </summary>
    public partial class AppTests
    {
        static readonly Guid PhotosJob = Guid.Parse("dbccfd7d-e16b-4f95-9dd5-a4ff1b609b5c");

        MessageProcessorViewModel OpenPhotosJob()
        {
            LogIn();
            Shows("Marlow Print Ltd");
            var processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), PhotosJob);
            Shows("Front of the building");
            return processor;
        }

        /// <summary>
        /// A 200 by 100 PNG, red on its left half and blue on its right, as a file to pick.
        /// </summary>
        static string RedBluePng()
        {
            var path = Path.Combine(Root, "red-blue.png");
            using var bitmap = new SKBitmap(200, 100);
            using (var canvas = new SKCanvas(bitmap))
            using (var red = new SKPaint { Color = SKColors.Red })
            {
                canvas.Clear(SKColors.Blue);
                canvas.DrawRect(0, 0, 100, 100, red);
            }
            using var image = SKImage.FromBitmap(bitmap);
            using var png = image.Encode(SKEncodedImageFormat.Png, 100);
            File.WriteAllBytes(path, png.ToArray());
            return path;
        }

        static ImageViewer Viewer(string filename) => Views<ImageViewer>(Application.Current.MainPage).FirstOrDefault(v => v.Filename == filename && v.Bitmap != null);

        [Fact]
        public void APickedPhotoIsStoredWithTheJobShownCroppedAndEdited()
        {
            var processor = OpenPhotosJob();
            var imdb = processor.Message.Imdb;
            var picked = RedBluePng();
            Type($"tap {ItemBelow("Label: Front of the building", "RibbonButton")}");
            Shows("-- Pick files --");
            Type(picked);
            Until(() => imdb["Front"] != null, "photo picked");
            Assert.Matches(@"^Photos\\Front\.[0-9a-f-]{36}\.png$", imdb["Front"]);
            Assert.Equal(File.ReadAllBytes(picked), Manager.LoadMessageData(processor.Message, imdb["Front"]));
            var stored = Path.Combine(Root, "Data", "Message", PhotosJob.ToString(), imdb["Front"].Replace('\\', Path.DirectorySeparatorChar));
            Assert.NotEqual(File.ReadAllBytes(picked), File.ReadAllBytes(stored));
            Until(() => Viewer(imdb["Front"]) != null, "photo shown");
            Assert.Equal((200, 100), (Viewer(imdb["Front"]).Bitmap.Width, Viewer(imdb["Front"]).Bitmap.Height));

            Type($"tap {ItemBelow("Label: Front of the building", "ContentButton")}");
            Shows("HeaderButton: Rotate");
            Type($"tap {Item("HeaderButton: Crop")}");
            Shows("BitmapCropCanvas");
            var canvas = Views<BitmapCropCanvas>(Application.Current.MainPage).Single();
            // The picture is fitted to the canvas and centred; the frame's top left corner is
            // dragged from the picture's top left corner to its point (50, 50), where the finger lifts.
            var ratio = Math.Min(canvas.Width / 200, canvas.Height / 100);
            var (left, top) = ((canvas.Width - 200 * ratio) / 2, (canvas.Height - 100 * ratio) / 2);
            string point(double x, double y) => FormattableString.Invariant($"{left + x * ratio:0.##},{top + y * ratio:0.##}");
            Type($"draw {Item("BitmapCropCanvas")} {point(0, 0)} {point(25, 25)} {point(50, 50)} {point(50, 50)}");
            Type($"tap {Item("HeaderButton: Crop")}");
            Shows("HeaderButton: Rotate");
            var edit = (Pages.PhotoEditPage)processor.RootPage;
            Assert.Equal((150, 50), (edit.Bitmap.Width, edit.Bitmap.Height));
            Type($"tap {Item("HeaderButton: Rotate")}");
            Type($"tap {Item("HeaderButton: Save")}");
            Shows("Front of the building");

            Assert.Matches(@"^Photos\\Front\.[0-9a-f-]{36}\.png$", imdb["Front"]);
            using var saved = SKBitmap.Decode(Manager.LoadMessageData(processor.Message, imdb["Front"]));
            Assert.Equal((50, 150), (saved.Width, saved.Height));
            Assert.Equal((SKColors.Red, SKColors.Blue), (saved.GetPixel(25, 25), saved.GetPixel(25, 125)));
            Until(() => Viewer(imdb["Front"]) != null, "edited photo shown");
            Assert.Equal((50, 150), (Viewer(imdb["Front"]).Bitmap.Width, Viewer(imdb["Front"]).Bitmap.Height));
        }

        [Fact]
        public void ATakenPhotoAlsoKeepsItsBase64AndAFileThatIsNoPictureIsRefused()
        {
            var processor = OpenPhotosJob();
            var imdb = processor.Message.Imdb;
            Type($"tap {ItemBelow("Label: Meter", "RibbonButton")}");
            Shows("-- Take a photo --");
            Type(DataFile("files-notes.txt"));
            Shows("The file could not be loaded.");
            Type("1");
            Assert.Null(imdb["Meter"]);

            var taken = RedBluePng();
            Type($"tap {ItemBelow("Label: Meter", "RibbonButton")}");
            Shows("-- Take a photo --");
            Type(taken);
            Until(() => imdb["Meter"] != null, "photo taken");
            Assert.Equal(File.ReadAllBytes(taken), Manager.LoadMessageData(processor.Message, imdb["Meter"]));
            Assert.Equal(File.ReadAllBytes(taken), Convert.FromBase64String(imdb["Meter.Base64"]));
        }

        [Fact]
        public void EditsLeftUnsavedAreKeptOnlyWhenAskedAndADeletedPhotoLeavesNoValues()
        {
            var processor = OpenPhotosJob();
            var imdb = processor.Message.Imdb;
            Type($"tap {ItemBelow("Label: Front of the building", "RibbonButton")}");
            Shows("-- Pick files --");
            Type(RedBluePng());
            Until(() => imdb["Front"] != null, "photo picked");
            var picked = imdb["Front"];

            Type($"tap {ItemBelow("Label: Front of the building", "ContentButton")}");
            Shows("HeaderButton: Rotate");
            Type($"tap {Item("HeaderButton: Rotate")}", $"tap {Item("Button: Back")}");
            Shows("-- Keep the changes? --");
            Type("No");
            Shows("Label: Meter");
            Assert.Equal(picked, imdb["Front"]);

            Type($"tap {ItemBelow("Label: Front of the building", "ContentButton")}");
            Shows("HeaderButton: Rotate");
            Type($"tap {Item("HeaderButton: Rotate")}", $"tap {Item("Button: Back")}");
            Shows("-- Keep the changes? --");
            Type("Yes");
            Until(() => imdb["Front"] != picked, "turned photo kept");
            using (var turned = SKBitmap.Decode(Manager.LoadMessageData(processor.Message, imdb["Front"])))
                Assert.Equal((100, 200), (turned.Width, turned.Height));

            Type($"tap {ItemBelow("Label: Front of the building", "RibbonButton")}");
            Shows("Remove this photo?");
            Type("Yes");
            Until(() => imdb["Front"] == null, "photo removed");
            Assert.Null(imdb["Front.Base64"]);
            Assert.DoesNotContain("ContentButton", Screen.Text);
        }
    }
}
