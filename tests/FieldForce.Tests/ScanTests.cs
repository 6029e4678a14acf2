using System;
using System.Collections.Generic;
using FieldForce.Host;
using FieldForce.Managers;
using FieldForce.ViewModels;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// The Scans job: the barcode reader, the camera scanners (ZXing, Scandit single and matrix
    /// scans, Anyline text and licence) and a QR code import behind a PIN.
    /// </summary>
    public partial class AppTests
    {
        static readonly Guid ScansJob = Guid.Parse("a510071e-9c04-460b-87f4-07774c8289b0");

        MessageProcessorViewModel OpenScansJob()
        {
            LogIn();
            Shows("Quarry Supplies Ltd");
            var processor = Open((MessageManagerViewModel)Manager.FetchCurrentViewModel(), ScansJob);
            Shows("Scan the driver's licence");
            return processor;
        }

        /// <summary>
        /// Taps the button and answers the camera's prompt with what is in front of it.
        /// </summary>
        static void ScanWithCamera(string button, string code)
        {
            Type($"tap {Item("ContentButton: " + button)}");
            Shows("-- Camera --");
            Type(code);
        }

        [Fact]
        public void ACodeReadByTheBarcodeReaderWhileTheFormIsOpenReachesItsBarcodeScanner()
        {
            var processor = OpenScansJob();
            var imdb = processor.Message.Imdb;
            Type("scan ABC-123");
            Until(() => imdb["Reader"] == "ABC-123" && imdb["Reader.Note"] == "Read ABC-123", "code read and the script run");
            Assert.NotNull(imdb["Reader.ScanDateTime"]);

            // Leaving the form turns the reader off.
            HostPlatform.Post(() => processor.NavigateBackCommand.Execute(null));
            Shows("== MessageManager");
            // A reader left on would write the code into the job's values: given time to, it does not.
            Type("scan XYZ-9");
            HostPlatform.RunUntil(() => imdb["Reader"] != "ABC-123", 2000);
            Assert.Equal("ABC-123", imdb["Reader"]);
        }

        [Fact]
        public void ACodeScannedByTheBarcodeScannerButtonFillsItsField()
        {
            var imdb = OpenScansJob().Message.Imdb;
            ScanWithCamera("Scan the asset", "ASSET-7");
            Until(() => imdb["Asset"] == "ASSET-7", "asset scanned");
            Shows("Label: ASSET-7");
        }

        [Fact]
        public void AnImportCodeWithAPinFillsTheFormAfterTheRightPinAndIsRefusedWithAWrongOne()
        {
            var imdb = OpenScansJob().Message.Imdb;
            var code = QRCodeManager.BuildQRCodeData(Manager, "https", "example.org", "import", "4321", "The PIN of the job sheet",
                new Dictionary<string, string> { ["Site"] = "Depot 4", ["Contact"] = "Sam Lee" });
            ScanWithCamera("Import a job", code);
            Shows("The PIN of the job sheet");
            Type($"type {Item("Entry:")} 1234");
            Shows("The PIN is not correct.");
            Type("1");
            Assert.Null(imdb["Imported.Site"]);

            Type($"type {Item("Entry:")} 4321");
            Until(() => imdb["Imported.Site"] == "Depot 4" && imdb["Imported.Contact"] == "Sam Lee", "fields imported");
            Shows("Label: Depot 4");
            Assert.Null(imdb["Imported._P"]);
        }

        [Fact]
        public void TheBarcodeScannerButtonAddsItemsImportsPlainLinksWithoutAPinAndRefusesACodeThatIsNoLink()
        {
            var imdb = OpenScansJob().Message.Imdb;
            ScanWithCamera("Scan a part", "P-100");
            Until(() => imdb["Parts.ListItems"] == "1" && imdb["Parts.1.Code"] == "P-100", "part added");

            ScanWithCamera("Import a job", QRCodeManager.BuildQRCodeData(Manager, "https", "example.org", "import", null, null, new Dictionary<string, string> { ["Site"] = "Yard 2" }));
            Until(() => imdb["Imported.Site"] == "Yard 2", "plain link imported");

            ScanWithCamera("Import a job", "P-100");
            Shows("Failed to scan barcode");
            Type("1");
        }

        [Fact]
        public void TheScanditSingleScanActionStoresTheCodeAndTheTextScanProviderPicksTheCamera()
        {
            var processor = OpenScansJob();
            var imdb = processor.Message.Imdb;
            string[] results = null;
            HostPlatform.Post(async () => results = await processor.ExecuteScriptAsync("ScanPallet", imdb, ""));
            Shows("-- Camera --");
            Type("PAL-12");
            Until(() => results != null, "script run");
            Assert.Equal(("PAL-12", "By script"), (imdb["Pallet"], imdb["Pallet.Checked"]));

            // Scandit reads the text of a QR code; a provider the app does not know is refused.
            Manager.User.Configuration["TextScanProvider"] = "Scandit";
            ScanWithCamera("Read the meter", "M-77");
            Until(() => imdb["Meter"] == "M-77", "code's text read");
            Manager.User.Configuration["TextScanProvider"] = "Camera2";
            Type($"tap {Item("ContentButton: Read the meter")}");
            Shows("Invalid TextScanProvider Camera2");
            Type("1");
        }

        [Fact]
        public void ScanditSingleAndMatrixScansReturnTheScannedCodesToTheForm()
        {
            var imdb = OpenScansJob().Message.Imdb;
            ScanWithCamera("Scan a pallet", "PAL-9");
            Until(() => imdb["Pallet"] == "PAL-9" && imdb["Pallet.Checked"] == "True", "pallet scanned");

            // MatrixScan goes on until nothing is in front of the camera; each code seen gets an
            // item on the shelf.
            ScanWithCamera("Scan the shelf", "S-1 S-2");
            Shows("-- Camera --");
            Type("S-2 S-3", "back", "back");
            Shows("ContentButton: S-3");
            Assert.Equal("1,2,3", imdb["Shelf.ListItems"]);
            Assert.Equal(("S-1", "S-2", "S-3", "True"), (imdb["Shelf.1.Code"], imdb["Shelf.2.Code"], imdb["Shelf.3.Code"], imdb["Shelf.3.Seen"]));
        }

        [Fact]
        public void TextAndLicenceScansFillTheirFields()
        {
            var imdb = OpenScansJob().Message.Imdb;
            ScanWithCamera("Read the meter", "42517 kWh");
            Until(() => imdb["Meter"] == "42517 kWh", "meter read");

            ScanWithCamera("Scan the driver's licence", "1. SMITH 2. JOHN JAMES 3. 01.02.1980 4a. 03.04.2015 4b. 02.04.2025 5. SMITH801020JJ9AB 8. 1 High Street, Leeds");
            Until(() => imdb["Driver.LicenceNumber"] == "SMITH801020JJ9AB", "licence read");
            Assert.Equal(("SMITH", "JOHN JAMES", "01.02.1980", "02.04.2025", "1 High Street, Leeds"),
                (imdb["Driver.Surname"], imdb["Driver.GivenNames"], imdb["Driver.DateOfBirth"], imdb["Driver.DateOfExpiry"], imdb["Driver.Address"]));
        }
    }
}
