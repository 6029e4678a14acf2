using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using FieldForce.Host;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;
using ZXing;
using QRViewer = FieldForce.XamlControls.QRViewer;

namespace FieldForce.Tests
{
    /// <summary>
    /// Image builders and QR codes, on a new job on the Images form.
    /// </summary>
    public partial class AppTests
    {
        const string SignatureXml = "<Signature><Segments><Segment weight=\"2\" color=\"#000000\">0,30,30,0;30,0,60,30</Segment></Segments></Signature>";

        [Fact]
        public void AnImageBuilderActionDrawsThePictureIntoAPngStoredWithTheJob()
        {
            var processor = OpenNew("Images");
            var imdb = processor.Message.Imdb;
            imdb["Reference"] = "R-7";
            imdb["Checked"] = "True";
            imdb["Signature"] = SignatureXml;

            Assert.Empty(RunScript(processor, "Draw"));
            Assert.Equal(@"Images\Sketch.png", imdb["Sketch"]);
            var png = Manager.LoadMessageData(processor.Message, imdb["Sketch"]);
            Assert.Equal(png, Convert.FromBase64String(imdb["Sketch.Base64"]));
            using var bitmap = SKBitmap.Decode(png);
            Assert.Equal((400, 240), (bitmap.Width, bitmap.Height));
            Assert.Equal(SKColor.Parse("#3366CC"), bitmap.GetPixel(70, 40));
            Assert.Equal(SKColors.White, bitmap.GetPixel(395, 5));
            Assert.Equal(SKColors.Black, bitmap.GetPixel(200, 80));
            Assert.Equal(SKColors.Black, bitmap.GetPixel(25, 115));
            Assert.InRange(bitmap.GetPixel(70, 130).Green, 160, 180);
            Assert.Equal(SKColors.Black, bitmap.GetPixel(160, 130));
            Assert.Equal("R-7", Decode(png, 270, 90, 120));
        }

        [Fact]
        public void AQRViewerShowsACodeThatReadsBackAsItsData()
        {
            var processor = OpenNew("Images");
            var imdb = processor.Message.Imdb;
            imdb["Reference"] = "R-7";
            imdb["Pin"] = "1234";
            Shows("Reference");
            QRViewer[] viewers = null;
            Until(() => (viewers = Views<QRViewer>(Application.Current.MainPage).ToArray()).Length == 2 && viewers[0].Code == "Job R-7" && viewers[1].Code?.Contains("Data=") == true, "codes shown");

            Assert.Equal("Job R-7", Decode(viewers[0].ImageData, 0, 0, 400));
            var link = new Uri(Decode(viewers[1].ImageData, 0, 0, 400));
            Assert.Equal("https://example.org/jobs", link.GetLeftPart(UriPartial.Path));
            var data = Convert.FromBase64String(HttpUtility.ParseQueryString(link.Query)["Data"]);
            Assert.Equal("Reference=R-7&_P=1234&_M=Job+R-7", Encoding.UTF8.GetString(Manager.Decrypt(data)));
        }

        static IEnumerable<T> Views<T>(Element element)
        {
            return (element is T view ? new[] { view } : Enumerable.Empty<T>())
                .Concat(((IElementController)element).LogicalChildren.SelectMany(Views<T>));
        }

        /// <summary>
        /// The text of the QR code (with its quiet zone) that fills the square of the PNG at x, y.
        /// </summary>
        static string Decode(byte[] png, int x, int y, int size)
        {
            using var bitmap = SKBitmap.Decode(png);
            var gray = new byte[size * size];
            for (var row = 0; row < size; row++)
                for (var column = 0; column < size; column++)
                    gray[row * size + column] = bitmap.GetPixel(x + column, y + row).Red;
            var reader = new BarcodeReaderGeneric { Options = { PossibleFormats = new[] { BarcodeFormat.QR_CODE }, PureBarcode = true } };
            return reader.Decode(new RGBLuminanceSource(gray, size, size, RGBLuminanceSource.BitmapFormat.Gray8))?.Text;
        }
    }
}
