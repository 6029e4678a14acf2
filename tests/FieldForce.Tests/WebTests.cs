using System;
using System.IO;
using System.Linq;
using FieldForce.Host;
using FieldForce.MessageProcessors;
using FieldForce.Model.Web;
using FieldForce.ViewModels;
using FormsService.Rest.Connector;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// The web message manager of webuser (web-package's index.html, legacy interface) and the
    /// package's Doors page (a WebServer form) with the door-lock stand-in; the page's calls are
    /// typed at the web view as the host's script command.
    /// </summary>
    public partial class AppTests
    {
        static readonly Guid WebJob2 = Guid.Parse("0d7e5b3a-6c21-4f8e-9b4d-2a1c3e5f7a02");
        const string Hotel = "\"CompanyCode\":\"HARBOUR\",\"CompanyLicence\":\"HB-7731-LOCKS\",\"HotelCode\":\"HH01\",\"HotelName\":\"Harbour Hotel\",\"HotelKeyCode\":\"K-5520\",\"EmailAddress\":\"webuser@example.com\"";
        const string StartScan = "{\"Method\":\"LockStartScan\",\"Parameters\":{" + Hotel + "}}";

        /// <summary>
        /// Starts the app and logs webuser in: the message manager is the package's page, and the
        /// login's sync has brought the two jobs.
        /// </summary>
        WebViewRenderer LogInWeb()
        {
            HostPlatform.RunUntil(() => false, Manager.SplashDelay * 1000 + 500);
            Start(address);
            Shows("== FastSplash");
            Shows("== Login");
            Run(() => Manager.LoginAsync("demo", "webuser", "secret", null));
            Run(() => Manager.LoadMessageManagerAsync(false));
            Shows("index.html \"Web jobs\"");
            Until(() => Manager.Messages.Count == 2, "jobs synced");
            return (WebViewRenderer)((IWebViewModel)Manager.FetchCurrentViewModel()).WebView;
        }

        /// <summary>
        /// Opens the Doors page from the web message manager.
        /// </summary>
        WebViewRenderer OpenDoors()
        {
            Script(LogInWeb(), "{\"Method\":\"CreateMessage\",\"Parameters\":{\"Form\":\"Doors\"}}");
            Shows("doors.html \"Doors\"");
            return (WebViewRenderer)((WebServerMessageProcessor)((MessageProcessorViewModel)Manager.FetchCurrentViewModel()).FetchCurrentMessageProcessor()).WebView;
        }

        static void Script(WebViewRenderer page, string json)
        {
            page.Calls.Clear();
            Type($"script {Item("WebView:")} {json}");
        }

        /// <summary>
        /// The page's call and the app's reply to it (the callback's first argument).
        /// </summary>
        static string Call(WebViewRenderer page, string json, string callback)
        {
            Script(page, json);
            Until(() => page.Calls.Any(c => c.Name == callback), callback);
            return page.Calls.First(c => c.Name == callback).Arguments.FirstOrDefault();
        }

        static string[] Customers(WebViewRenderer page) =>
            JArray.Parse(Call(page, "{\"Method\":\"FetchMessages\",\"Parameters\":{\"Callback\":\"onJobs\"}}", "onJobs")).Select(j => (string)j["Customer"]).OrderBy(c => c).ToArray();

        static string[] Doors(WebViewRenderer page, string callback) =>
            page.Calls.Where(c => c.Name == callback).Select(c => (string)JObject.Parse(c.Arguments[0])["Name"]).ToArray();

        [Fact]
        public void TheWebPageOpensAJobInItsFormAndAnUnknownJobNot()
        {
            var page = LogInWeb();
            Script(page, "{\"Method\":\"OpenMessage\",\"Parameters\":{\"MessageId\":\"00000000-0000-0000-0000-000000000001\"}}");
            Shows("The job could not be opened.");
            Type("1");
            Shows("== MessageManagerWeb");
            Assert.IsNotType<MessageProcessorViewModel>(Manager.FetchCurrentViewModel());

            Script(page, $"{{\"Method\":\"OpenMessage\",\"Parameters\":{{\"MessageId\":\"{WebJob2}\"}}}}");
            Until(() => Manager.FetchCurrentViewModel() is MessageProcessorViewModel p && p.Message?.Id == WebJob2, "job open");
            Shows("Job for Quay Inn");
        }

        [Fact]
        public void TheWebPageCreatesAJobAndSyncsOneSentMeanwhile()
        {
            var page = LogInWeb();
            Script(page, "{\"Method\":\"CreateMessage\",\"Parameters\":{\"Form\":\"Job\"}}");
            Until(() => Manager.FetchCurrentViewModel() is MessageProcessorViewModel p && p.Message?.Form == "Job", "new job open");
            Type($"type {Item("Entry:")} Harbour Annexe", "back");
            Shows("== MessageManagerWeb");

            var office = new Client(address);
            office.LoginAsync("demo", "office", "secret").Wait();
            var sent = Guid.NewGuid();
            office.MessageSendAsync(new FormsService.Rest.Model.Message { Id = sent, Owner = "webuser", Sender = "office", Version = "web-package", Form = "Job", Imdb = new() { ["Customer"] = "Dock Office" } }).Wait();
            Script(page, "{\"Method\":\"Sync\"}");
            Until(() => Manager.LoadMessage(sent) != null, "sent job synced");
            Assert.Equal(new[] { "Dock Office", "Harbour Annexe", "Harbour Hotel", "Quay Inn" }, Customers(page));
        }

        [Fact]
        public void ValuesThePagePersistsAreThereAfterARestart()
        {
            var page = LogInWeb();
            Script(page, "{\"Method\":\"SetPersistedImdb\",\"Parameters\":{\"Depot\":\"North\"}}");

            Start(address);
            Shows("== FastSplash");
            Shows("index.html \"Web jobs\"");
            page = (WebViewRenderer)((IWebViewModel)Manager.FetchCurrentViewModel()).WebView;
            Assert.Equal("North", (string)JObject.Parse(Call(page, "{\"Method\":\"FetchPersistedImdb\"}", "onFetchPersistedImdb"))["Depot"]);
        }

        [Fact]
        public void LockOpenOpensADoorTheKeyFitsAndReportsTheLocksRefusal()
        {
            var page = OpenDoors();
            Call(page, StartScan, "onLockStartScan");
            Until(() => Doors(page, "onLockConnected").Length == 2, "doors reported");

            var opened = JObject.Parse(Call(page, "{\"Method\":\"LockOpen\",\"Parameters\":{\"DeviceId\":\"HH-101\"},\"State\":\"room\"}", "onLockOpen"));
            Assert.Equal((true, "room"), ((bool)opened["Success"], (string)opened["State"]));
            var refused = JObject.Parse(Call(page, "{\"Method\":\"LockOpen\",\"Parameters\":{\"DeviceId\":\"HH-102\"}}", "onLockOpen"));
            Assert.Equal((false, "Unfortunately your key has expired"), ((bool)refused["Success"], (string)refused["Message"]));
        }

        [Fact]
        public void DoorsComingAndGoingAreReportedUntilLockStopScan()
        {
            var page = OpenDoors();
            var file = Path.Combine(Xamarin.Essentials.FileSystem.AppDataDirectory, "locks.json");
            void Entrance(bool inRange)
            {
                var hotels = JArray.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Locks.json")));
                hotels[0]["Doors"].First(d => (string)d["Name"] == "HH-ENTRANCE")["InRange"] = inRange;
                File.WriteAllText(file + ".tmp", hotels.ToString());
                File.Move(file + ".tmp", file, true);
            }
            try
            {
                Call(page, StartScan, "onLockStartScan");
                Entrance(true);
                Until(() => Doors(page, "onLockConnected").Contains("HH-ENTRANCE"), "entrance found");
                Entrance(false);
                Until(() => Doors(page, "onLockDisconnected").Contains("HH-ENTRANCE"), "entrance lost");

                Call(page, "{\"Method\":\"LockStopScan\"}", "onLockStopScan");
                Entrance(true);
                HostPlatform.RunUntil(() => false, 1500);
                Assert.DoesNotContain("HH-ENTRANCE", Doors(page, "onLockConnected"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AnUnknownMethodHasNoReplyAndAnUnknownDoorAFailure()
        {
            var page = OpenDoors();
            Script(page, "{\"Method\":\"NoSuchMethod\",\"Callback\":\"onAnything\"}");
            Type($"script {Item("WebView:")} {{\"Method\":\"LockOpen\",\"Parameters\":{{\"DeviceId\":\"HH-999\"}},\"Callback\":\"onOpen\"}}");
            Until(() => page.Calls.Any(c => c.Name == "onOpen"), "reply to LockOpen");
            var failed = JObject.Parse(page.Calls.First(c => c.Name == "onOpen").Arguments[0]);
            Assert.Equal((false, "Lock HH-999 is not in range or has no key"), ((bool)failed["Success"], (string)failed["Message"]));
            Assert.DoesNotContain(page.Calls, c => c.Name == "onAnything" || c.Name == "onNoSuchMethod");
        }

        [Fact]
        public void AWebServerActionShowsItsPageInTheEFolder()
        {
            OpenFilesJob();
            OpenMenu("Site guide");
            Type($"tap {Item("LabelIconButton: Site guide")}");
            Shows("WebView:");
            Assert.Contains("\"Site guide\"", Screen.Text.Split('\n').First(l => l.Contains("WebView:")));
        }
    }
}
