using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.Host;
using FieldForce.Model;
using FormsService.Rest.Server;
using Xunit;

// The reset protection of this build, declared as a host's build declares it; the password follows
// from the salt by the app's rule.
[assembly: PasswordProtection("field-support", true)]

namespace FieldForce.Tests
{
    /// <summary>
    /// Jobs: safe mode (entered from the splash, the protection password, reset, archives), the
    /// migration of an old installation, the store login.
    /// </summary>
    public partial class AppTests
    {
        /// <summary>
        /// Starts the app and taps the splash before its delay ends; safe mode stays on show after
        /// the delay.
        /// </summary>
        void StartSafeMode()
        {
            HostPlatform.RunUntil(() => false, Manager.SplashDelay * 1000 + 500);
            Manager.SetSplashDelay(2);
            Start(address);
            Shows("== FastSplash");
            Type("tap 1");
            Shows("== SafeMode");
            HostPlatform.RunUntil(() => false, 2500);
            Manager.SetSplashDelay(1);
            Assert.Contains("== SafeMode", Screen.Text);
        }

        /// <summary>
        /// Today's reset password for the salt, as support works it out.
        /// </summary>
        static string SupportPassword(string salt)
        {
            return string.Concat(SHA256.HashData(Encoding.UTF8.GetBytes(salt)).Take(4).Select(b => b.ToString("x2")));
        }

        [Fact]
        public void SafeModeIsEnteredByTappingTheSplashAndLeftForTheFirstPage()
        {
            StartSafeMode();
            Assert.IsType<ViewModels.SafeModeViewModel>(Manager.FetchCurrentViewModel());
            Type($"tap {Item("Exit Safe Mode")}");
            Shows("== Login");
        }

        [Fact]
        public void WithAProtectionPasswordAWrongPasswordIsRefusedAndTheRightOneResetsTheProfile()
        {
            Container.LoadAssemblies(typeof(AppTests).Assembly);
            LogIn();
            Manager.StorePhoneKeys(new[] { new Model.Lock.PhoneKey() });
            StartSafeMode();
            Type($"tap {Item("Reset")}");
            Shows("== RequestProtectionPassword");
            Type($"type {Item("Entry")} wrong");
            Shows("== SafeMode");
            Assert.DoesNotContain("-- ", Screen.Text);
            Assert.NotNull(Manager.Read<User>("User.json"));

            Type($"tap {Item("Reset")}");
            Shows("== RequestProtectionPassword");
            Type($"type {Item("Entry")} {SupportPassword("field-support")}");
            Shows("Reset the profile?");
            Type("1");
            Shows("Are you sure?");
            Type("1");
            Shows("== Login");
            Assert.Null(Manager.Read<User>("User.json"));
            Assert.Empty(Manager.ListFolders("Message"));
            Assert.Null(Manager.FetchPhoneKeys());
        }

        [Fact]
        public void ALeftPromptOrANoKeepsTheProfileAndAResetCountsAndDropsThePendingUploads()
        {
            Container.LoadAssemblies(typeof(AppTests).Assembly);
            LogIn();
            Until(() => Manager.LoadMessage(Job1)?.DataPending == false, "job files fetched");
            Manager.ServerAddress = "http://127.0.0.1:1/";
            HostPlatform.Post(() => Manager.SendMessage(Manager.LoadMessage(Job1)));
            Until(() => Manager.UploadProcessor.Count == 1, "upload queued");
            Until(() => !Manager.SyncProcessor.IsBusy, "offline sync over");
            StartSafeMode();

            Type($"tap {Item("Manual Login")}");
            Shows("== RequestProtectionPassword");
            Type("back");
            Shows("== SafeMode");
            Type($"tap {Item("Reset")}");
            Shows("== RequestProtectionPassword");
            Type($"type {Item("Entry")} {SupportPassword("field-support")}");
            Shows("1 uploads have not been sent and will be lost. Go on?");
            Type("2");
            HostPlatform.RunUntil(() => false, 500);
            Assert.DoesNotContain("Reset the profile?", Screen.Text);
            Assert.NotNull(Manager.Read<User>("User.json"));
            Assert.Single(Manager.ListFolders("Uploads"));

            Type($"tap {Item("Reset")}");
            Shows("== RequestProtectionPassword");
            Type($"type {Item("Entry")} {SupportPassword("field-support")}");
            Shows("Go on?");
            Type("1");
            Shows("Reset the profile?");
            Type("1");
            Shows("Are you sure?");
            Type("1");
            Shows("== Login");
            Assert.Empty(Manager.ListFolders("Uploads"));
            Assert.Empty(Manager.UploadProcessor);
        }

        [Fact]
        public void AnArchiveHoldsNoOtherArchiveAndWithoutAStoredUserTheUploadFails()
        {
            StartSafeMode();
            Type($"tap {Item("Generate Archive")}");
            Shows("Generated archive successfully");
            Type("1", $"tap {Item("Upload Archive")}");
            Shows("The archive could not be made.");
            Type("1");
            var archives = Manager.ListFiles("Archive").OrderBy(f => f).ToArray();
            Assert.Equal(2, archives.Length);
            using var zip = new ZipArchive(Manager.OpenStream($@"Archive\{archives[1]}"));
            Assert.Contains(zip.Entries, e => e.FullName.StartsWith("Log/"));
            Assert.DoesNotContain(zip.Entries, e => e.FullName.EndsWith(".zip"));
        }

        [Fact]
        public void AnArchiveIsUploadedToTheServerAndItsIdShown()
        {
            LogIn();
            StartSafeMode();
            Type($"tap {Item("Upload Archive")}");
            Shows("successfully");
            var id = Screen.Text.Split('\n').First(l => l.StartsWith("Uploaded archive")).Split(' ')[2];
            Type("1");
            var client = ServerClient();
            var transfer = client.DownloadBeginAsync(id).Result;
            var data = Enumerable.Range(0, transfer.BlockCount).SelectMany(b => client.DownloadAsync(transfer.Id, b).Result).ToArray();
            using var zip = new ZipArchive(new MemoryStream(data));
            Assert.Contains(zip.Entries, e => e.FullName == "User.json");
        }

        /// <summary>
        /// Writes an old installation's file under Migration\Old, encrypted as the old app kept it.
        /// </summary>
        void WriteOld(string path, XElement content)
        {
            var file = Path.Combine(Root, "Migration", "Old", path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, Manager.Encrypt(Encoding.UTF8.GetBytes(content.ToString())));
        }

        /// <summary>
        /// An old installation of alice's with a draft job for Old Mill Farm.
        /// </summary>
        void WriteOldUserAndJob(Guid job)
        {
            Directory.CreateDirectory(Path.Combine(Root, "Migration"));
            File.WriteAllText(Path.Combine(Root, "Migration", "LocalFileSystem.json"), "Old");
            WriteOld("User.xml", new XElement("User", new XAttribute("ClientId", "demo"), new XAttribute("Id", Guid.NewGuid()), new XAttribute("Username", "alice"),
                new XAttribute("Name", "Alice Example"), new XAttribute("Password", "secret"),
                new XElement("Configuration", new XElement("Value", new XAttribute("Id", "Branding.MessageProcessorReference"), new XAttribute("Value", "Customer")))));
            WriteOld($@"Messages/{job}/Data.xml", new XElement("Message", new XAttribute("Id", job), new XAttribute("Form", "Inspection"), new XAttribute("Version", "demo-package"),
                new XAttribute("IsDraft", true), new XElement("Data", new XElement("ID", "Customer"), new XElement("Value", "Old Mill Farm"))));
        }

        [Fact]
        public void AnOldInstallationsFilesAreTakenOverAndTheAppStartsLoggedIn()
        {
            var job = Guid.NewGuid();
            try
            {
                WriteOldUserAndJob(job);
                Directory.CreateDirectory(Path.Combine(Root, "Migration", "Old", "Messages", job.ToString(), "Files"));
                File.WriteAllText(Path.Combine(Root, "Migration", "Old", "Messages", job.ToString(), "Files", "Notes.txt"), "gate");

                HostPlatform.RunUntil(() => false, Manager.SplashDelay * 1000 + 500);
                Start(address);
                Shows("== FastSplash");
                Shows("== MessageManager");
                Shows("Old Mill Farm");
                Shows("Acme Ltd");
                Assert.Equal("alice", Manager.User.Username);
                Assert.Equal(MessageSource.Draft, Manager.LoadMessage(job).MessageSource);
                Assert.Equal("gate", Encoding.UTF8.GetString(Manager.LoadMessageData(Manager.LoadMessage(job), @"Files\Notes.txt")));
                Assert.False(Directory.Exists(Path.Combine(Root, "Migration")));
            }
            finally
            {
                if (Directory.Exists(Path.Combine(Root, "Migration")))
                    Directory.Delete(Path.Combine(Root, "Migration"), true);
            }
        }

        [Fact]
        public void MigrationOnlyArchivesFilesItCanNotReadAndFinishesAnOldDownloadFromItsFetchedData()
        {
            var job = Guid.NewGuid();
            var download = new Model.Transfers.Download
            {
                Id = Guid.NewGuid(), Ticks = 1, Title = "Old plan", TransferType = Model.Transfers.DownloadType.Message, MessageId = job, LocalPath = $@"Message\{job}",
                RemotePath = address + "gone", PendingItems = new[] { new Model.Transfers.DownloadItem { RemotePath = "plan.txt", LocalPath = @"Files\plan.txt" } }
            };
            try
            {
                Directory.CreateDirectory(Path.Combine(Root, "Migration", "Old"));
                File.WriteAllText(Path.Combine(Root, "Migration", "LocalFileSystem.json"), "Old");
                File.WriteAllText(Path.Combine(Root, "Migration", "Old", "User.xml"), "<User ClientId=\"demo\" Username=\"alice\" Password=\"secret\" />");
                HostPlatform.RunUntil(() => false, Manager.SplashDelay * 1000 + 500);
                Start(address);
                Shows("== FastSplash");
                Shows("== Login");
                Assert.False(Directory.Exists(Path.Combine(Root, "Migration")));
                Assert.Null(Manager.User);

                WriteOldUserAndJob(job);
                Directory.CreateDirectory(Path.Combine(Root, "Migration", "Old", "Downloads"));
                File.WriteAllBytes(Path.Combine(Root, "Migration", "Old", "Downloads", $"1-{download.Id}.json"), Manager.Encrypt(Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(download))));
                File.WriteAllBytes(Path.Combine(Root, "Migration", "Old", "Downloads", $"1-{download.Id}.data"), Zip(("plan.txt", "site plan")));
                File.WriteAllText(Path.Combine(Root, "Migration", "Old", "Downloads", "2-unreadable.json"), "{");
                Start(address);
                Shows("== FastSplash");
                Shows("Old Mill Farm");
                Until(() => Manager.FileExists($@"Message\{job}\Files\plan.txt") && !Manager.FileExists($@"Downloads\1-{download.Id}.json"), "old download finished");
                Assert.Equal("site plan", Encoding.UTF8.GetString(Manager.LoadMessageData(Manager.LoadMessage(job), @"Files\plan.txt")));
            }
            finally
            {
                if (Directory.Exists(Path.Combine(Root, "Migration")))
                    Directory.Delete(Path.Combine(Root, "Migration"), true);
            }
        }

        /// <summary>
        /// A server whose accounts are alice's client's and the store's: carol, who logs in
        /// through the store; its address.
        /// </summary>
        static (FormsServiceServer Server, string Address) StartStoreServer()
        {
            var folder = Path.Combine(Root, "store-server");
            foreach (var empty in new[] { "messages", "files", "packages" })
                Directory.CreateDirectory(Path.Combine(folder, empty));
            var accounts = Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "users.json")));
            accounts.Add(Newtonsoft.Json.Linq.JObject.Parse("{ ClientId: 'demo-store', Password: 'TAAPSTORE', User: { Id: '" + Guid.NewGuid() + "', Name: 'Carol', Username: 'carol', Configuration: { 'Branding.MessageManagerTitle': 'Store jobs' }, Roles: [] } }"));
            File.WriteAllText(Path.Combine(folder, "users.json"), accounts.ToString());
            var server = new FormsServiceServer(folder);
            return (server, ClientTests.StartOnFreePort(server));
        }

        /// <summary>
        /// Runs the store build of the host (stubs/StoreHost) on the data folder app with the
        /// console lines and the links it is opened with; what it printed.
        /// </summary>
        static string RunStoreHost(string app, string serverAddress, string lines, params string[] links)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
            foreach (var argument in new[] { Path.Combine(AppContext.BaseDirectory, "StoreHost.dll"), serverAddress }.Concat(links))
                start.ArgumentList.Add(argument);
            start.Environment["FIELDFORCE_DATA"] = Path.Combine(Root, app);
            using var process = Process.Start(start);
            var output = process.StandardOutput.ReadToEndAsync();
            process.StandardInput.WriteLine(lines);
            process.StandardInput.Close();
            Assert.True(process.WaitForExit(120000), "store host still running");
            Assert.DoesNotContain("(not shown", output.Result);
            return output.Result;
        }

        [Fact]
        public void TheStoreLoginReachesTheMessageManager()
        {
            var (server, storeAddress) = StartStoreServer();
            try
            {
                RunStoreHost("store-app", storeAddress, "wait == MessageManager", "taaptrak://login/?ClientId=demo-store&Username=carol&Password=TAAPSTORE");
                var output = RunStoreHost("store-app", storeAddress, "wait == MessageManager");
                Assert.Contains("== Store", output);
                Assert.Contains("Store jobs", output.Substring(output.IndexOf("== MessageManager")));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void AStoreBuildWithNoStoredUserStaysOnTheStorePage()
        {
            var (server, storeAddress) = StartStoreServer();
            try
            {
                var output = RunStoreHost("store-app-new", storeAddress, "wait == Store");
                Assert.DoesNotContain("== Login", output);
                Assert.Contains("LabelIconButton: Facebook", output);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
