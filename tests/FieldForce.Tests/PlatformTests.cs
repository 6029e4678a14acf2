using System;
using System.IO;
using FieldForce.Host;
using FieldForce.Model;
using FieldForce.ViewModels;
using QRCoder;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// What the platform's host hands the app: card payments, push messages; and the SyncConnect page.
    /// </summary>
    public partial class AppTests
    {
        /// <summary>
        /// Opens a new Payments job and taps its payment button with the amount typed.
        /// </summary>
        Imdb Pay(string amount)
        {
            var imdb = OpenNew("Payments").Message.Imdb;
            Shows("Take payment");
            Type($"type {Item("Entry:")} {amount}", $"tap {Item("Take payment")}");
            return imdb;
        }

        [Fact]
        public void RequestPaymentWritesTheUnpaidResultIntoTheFormAndATestsPaidAnswerTheTransactionIds()
        {
            var imdb = Pay("1250");
            Shows("This machine has no payment terminal");
            Assert.Equal(("False", "1250", "GBP", "NoPaymentTerminal"), (imdb["Payment.IsSuccess"], imdb["Payment.Amount"], imdb["Payment.CurrencyCode"], imdb["Payment.ErrorCode"]));

            Platform.NextPaidTransaction = ("client-1", "server-1");
            Type($"tap {Item("Take payment")}");
            Shows("server-1");
            Assert.Equal(("True", "client-1", null), (imdb["Payment.IsSuccess"], imdb["Payment.ClientTransactionId"], imdb["Payment.ErrorMessage"]));
        }

        [Fact]
        public void APaymentTakesItsFirstResultOnlyAndAWholeAmountInMinorUnits()
        {
            var imdb = Pay("12.50");
            Shows("12.50 is not a valid amount");
            Assert.Equal(("False", null), (imdb["Payment.IsSuccess"], imdb["Payment.Amount"]));

            PaymentResult first = null, second = null;
            Manager.CompleteRequestPayment(new PaymentResult(true, "stray", "stray", null, null, null));
            Platform.NextPaidTransaction = ("client-2", "server-2");
            Run(async () =>
            {
                var payment = Manager.RequestPaymentAsync(500, "GBP", "Parts");
                Manager.CompleteRequestPayment(new PaymentResult(false, null, null, null, "Payment request was cancelled", null));
                Manager.CompleteRequestPayment(new PaymentResult(false, null, null, "", "", ""));
                first = await payment;
            });
            // The terminal's paid answer came after the cancellation: it is dropped, not given to the next payment.
            Run(async () => second = await Manager.RequestPaymentAsync(500, "GBP", "Parts"));
            Assert.Equal("Payment request was cancelled", first.ErrorMessage);
            Assert.Equal((false, "NoPaymentTerminal"), (second.IsSuccess, second.ErrorCode));
        }

        [Fact]
        public void AnExecuteScriptPushRunsTheNamedScriptOnTheOpenJobAndAnyOtherPushSyncs()
        {
            var imdb = OpenNew("Payments").Message.Imdb;
            Shows("Take payment");
            Type("push Action=ExecuteScript ScriptName=Arrived");
            Shows("Engineer on site");
            Assert.Equal("Engineer on site", imdb["Status"]);

            Until(() => !Manager.SyncProcessor.IsBusy, "login sync done");
            var id = Guid.NewGuid();
            ServerClient().MessageSendAsync(new FormsService.Rest.Model.Message { Id = id, Owner = "alice", Sender = "office", Version = "demo-package", Form = "Payments", Imdb = new() { ["Customer"] = "Pushed Ltd" } }).Wait();
            Type("push {\"Action\":\"NewMessage\"}");
            Until(() => Manager.LoadMessage(id) != null, "pushed job synced");
        }

        [Fact]
        public void SyncConnectConnectsToATypedScannedOrNewSessionAndDisconnects()
        {
            LogIn();
            // Nothing in the app opens the page yet; it is pushed as the app pushes pages.
            Run(() => Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new Views.SyncConnect()));
            Shows("== SyncConnect");
            Type($"type {Item("Entry:")} session-7", $"tap {Item(": Connect")}");
            Shows("Connection Established");
            Shows("session-7");

            var code = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            File.WriteAllBytes(code, new PngByteQRCode(new QRCodeGenerator().CreateQrCode("session-42", QRCodeGenerator.ECCLevel.L)).GetGraphic(8));
            Type($"tap {Item(": Disconnect")}");
            Type($"tap {Item(": Scan QR Code")}", code);
            Shows("session-42");

            Type($"tap {Item(": Disconnect")}");
            Type($"tap {Item(": Create Session")}");
            Shows("Connection Established");
            Assert.True(Guid.TryParse(Manager.SyncConnectManager.SessionId, out _));
            Type($"tap {Item("Button: Back")}");
            Assert.IsType<MessageManagerViewModel>(Manager.FetchCurrentViewModel());
        }
    }
}
