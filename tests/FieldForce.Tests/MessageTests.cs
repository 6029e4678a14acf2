using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using FieldForce.Host;
using FieldForce.Model;
using FieldForce.Model.Transfers;
using FieldForce.ViewModels;
using FormsService.Rest.Connector;
using Xunit;

namespace FieldForce.Tests
{
    /// <summary>
    /// Jobs: sync with the server, configuration packages, sending and the message manager.
    /// </summary>
    public partial class AppTests
    {
        static readonly Guid Job1 = Guid.Parse("9b8f6c1e-2a4d-4e7b-8c3f-1d2e3f4a5b6c");
        static readonly Guid Job2 = Guid.Parse("4c2e8a10-7b3d-4f5e-9a1c-2d3e4f5a6b7c");

        /// <summary>
        /// Starts the app and logs alice in; her login syncs the jobs into the message manager.
        /// </summary>
        void LogIn()
        {
            // A splash a test before left running would navigate in the middle of this one.
            HostPlatform.RunUntil(() => false, Manager.SplashDelay * 1000 + 500);
            Start(address);
            Shows("== FastSplash");
            Shows("== Login");
            Run(() => Manager.LoginAsync("demo", "alice", "secret", null));
            Run(() => Manager.LoadMessageManagerAsync(false));
            Shows("Acme Ltd");
            Shows("Bolt Works");
        }

        /// <summary>
        /// Alice's own session at the server, as another device of hers.
        /// </summary>
        Client ServerClient()
        {
            var client = new Client(address);
            client.LoginAsync("demo", "alice", "secret").Wait();
            return client;
        }

        /// <summary>
        /// Taps the job's row; the message processor once it shows the job.
        /// </summary>
        static MessageProcessorViewModel Open(MessageManagerViewModel messages, Guid id)
        {
            // The list shows each job as sync receives it, so the job is waited for first.
            Until(() => Manager.LoadMessage(id) != null, "job received");
            HostPlatform.Post(() => messages.OpenMessageCommand.Execute(id.ToString()));
            Until(() => Manager.FetchCurrentViewModel() is MessageProcessorViewModel p && p.Message?.Id == id, "job open");
            return (MessageProcessorViewModel)Manager.FetchCurrentViewModel();
        }

        static void Until(Func<bool> done, string what)
        {
            Assert.True(HostPlatform.RunUntil(done, 20000), $"not reached: {what}\n{Screen.Text}");
        }

        [Fact]
        public void SyncFetchesJobsWithTheirFilesMergesSystemMessagesAndDropsJobsRemovedOnTheServer()
        {
            LogIn();
            Until(() => Manager.LoadMessage(Job1)?.DataPending == false, "job files fetched");
            var job = Manager.LoadMessage(Job1);
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Data", "files", "site-plan.txt")), Manager.LoadMessageData(job, @"Files\site-plan.txt"));
            Assert.Equal("Checked", job.Imdb["Status"]);
            var other = ServerClient();
            Assert.DoesNotContain(other.MessageListAsync().Result, m => m.Form == "SystemMessageMerge");

            var messages = (MessageManagerViewModel)Manager.FetchCurrentViewModel();
            Open(messages, Job2);
            other.MessageDeleteAsync(Job2).Wait();
            HostPlatform.Post(Manager.TriggerSync);
            Shows("This job has been removed.");
            Type("1");
            Shows("== MessageManager");
            Until(() => !Screen.Text.Contains("Bolt Works"), "removed job gone from the list");
            Assert.Null(Manager.LoadMessage(Job2));
        }

        [Fact]
        public void AfterARestartTheStoredUserGetsASessionAgainAndSyncs()
        {
            LogIn();
            ServerClient().MessageSendAsync(new FormsService.Rest.Model.Message { Id = Guid.NewGuid(), Owner = "alice", Sender = "office", Version = "demo-package", Form = "Inspection", Imdb = new() { ["Customer"] = "Zed & Co" } }).Wait();

            Start(address);
            Shows("== FastSplash");
            Shows("== MessageManager");
            Shows("Zed & Co");
        }

        [Fact]
        public void APackageNotHereIsFetchedWhileThePendingScreenWaitsAndItsFormsLoad()
        {
            LogIn();
            Assert.Null(Manager.ResolveConfigurationPackageVersion("extra-package"));
            Run(() => Manager.LoadMessageProcessorAsync(new() { ["Action"] = "Create", ["Form"] = "Notes", ["ConfigurationPackage"] = "extra-package" }));
            Until(() => Manager.FetchCurrentViewModel() is MessageManagerViewModel && Manager.ResolveConfigurationPackageVersion("extra-package") != null, "package fetched, pending screen left");
            Assert.Equal("Notes", Manager.LoadForm("extra-package", "Notes", null).Attribute("Name").Value);

            // A form with client templates gives the client's, else Master's.
            Assert.Equal("Survey", Manager.LoadForm("demo-package", "Survey", "ACME").Attribute("Name").Value);
            Assert.Equal("Inspection", Manager.LoadForm("demo-package", "Survey", "other").Attribute("Name").Value);
        }

        [Fact]
        public void ASentJobIsUploadedInBlocksAndAnInterruptedUploadResumesWithItsMissingBlocks()
        {
            LogIn();
            Until(() => Manager.LoadMessage(Job1)?.DataPending == false, "job files fetched");
            var job = Manager.LoadMessage(Job1);
            var photo = RandomNumberGenerator.GetBytes(150000);
            Manager.SaveMessageData(job, @"Photos\front.jpg", photo);

            // Offline, the upload waits in the queue.
            Manager.ServerAddress = "http://127.0.0.1:1/";
            HostPlatform.Post(() => Manager.SendMessage(job));
            Until(() => Manager.UploadProcessor.Count == 1, "upload queued");
            HostPlatform.RunUntil(() => false, 1000);
            Until(() => !Manager.SyncProcessor.IsBusy, "offline sync over");

            // As if the app stopped after the first block of the photo had gone.
            var folder = Assert.Single(Manager.ListFolders("Uploads"));
            var upload = Manager.Read<Upload>($@"Uploads\{folder}\Upload.json");
            var item = upload.Items.Single(i => i.LocalPath == @"Photos\front.jpg");
            var other = ServerClient();
            item.TransferId = other.UploadBeginAsync(item.Id.ToString(), 3).Result;
            var sentBefore = Enumerable.Repeat((byte)7, 65536).ToArray();
            other.UploadAsync(item.TransferId, 0, Convert.ToHexStringLower(MD5.HashData(sentBefore)), sentBefore).Wait();
            Manager.Write($@"Uploads\{folder}\Upload.json", upload);

            Start(address);
            Shows("== FastSplash");
            Shows("== MessageManager");
            Until(() => Manager.ListFolders("Uploads").Length == 0 && Manager.ListFiles("Complete").Length == 0, "upload sent");
            Until(() => Manager.UploadProcessor.Count == 0, "upload off the queue");
            var sent = other.MessageFetchAsync(Job1).Result;
            Assert.Equal(new[] { @"Files\site-plan.txt", @"Photos\front.jpg" }, sent.Attachments.Select(a => a.LocalPath).OrderBy(p => p));
            var stored = DownloadFile(other, sent.Attachments.Single(a => a.LocalPath == @"Photos\front.jpg").Id);
            Assert.Equal(sentBefore.Concat(photo.Skip(65536)), stored);
        }

        [Fact]
        public void ASendMessageScriptSendsAMessageBuiltFromTheJobToItsSender()
        {
            LogIn();
            var messages = (MessageManagerViewModel)Manager.FetchCurrentViewModel();
            var processor = Open(messages, Job1);
            var script = XElement.Parse("<Script><SendMessage Form=\"Report\" SendAll=\"false\"><DataItems><DataItem DataSource=\"Result\" Value=\"{Customer} done\" /></DataItems></SendMessage></Script>");
            string[] failures = null;
            Run(async () => failures = await processor.ExecuteScriptAsync(script, processor.Message.Imdb, ""));
            Assert.Empty(failures);

            var other = new Client(address);
            other.LoginAsync("demo", "office", "secret").Wait();
            Until(() => Manager.ListFolders("Uploads").Length == 0 && Manager.ListFiles("Complete").Length == 0, "reply sent");
            var reply = other.MessageFetchAsync(other.MessageListAsync().Result.Single(m => m.Form == "Report").Id).Result;
            Assert.Equal(Job1, reply.ThreadId);
            Assert.Equal("alice", reply.Sender);
            Assert.Equal("Acme Ltd done", reply.Imdb["Result"]);
        }

        [Fact]
        public void TheAutoLaunchMessageManagerOpensANewJobOnItsFormOnceThePackageIsHere()
        {
            LogIn();
            Manager.User.Configuration["MessageManager.AutoLaunchConfiguration"] = "Notes=extra-package";
            Run(() => Manager.LoadMessageManagerAsync(false));
            Until(() => Manager.FetchCurrentViewModel() is MessageProcessorViewModel p && p.Message?.Form == "Notes", "auto-launched job");
            Assert.Equal("Notes", ((MessageProcessorViewModel)Manager.FetchCurrentViewModel()).Definition.Attribute("Name").Value);
        }

        [Fact]
        public void JobFilesComeByDirectDownloadWhenTheConfigurationAsksAndArchivesAreUnpackedInsideTheJobOnly()
        {
            LogIn();
            Until(() => Manager.LoadMessage(Job1)?.DataPending == false, "job files fetched");
            Manager.User.Configuration["Configuration.EnableDirectTransfer"] = "true";
            Manager.DeleteMessage(Job1);
            Manager.ClearFolder("DataStore");
            Manager.InitialiseDataStore();
            HostPlatform.Post(Manager.TriggerSync);
            Until(() => Manager.LoadMessage(Job1)?.DataPending == false, "job files fetched directly");
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Data", "files", "site-plan.txt")), Manager.LoadMessageData(Manager.LoadMessage(Job1), @"Files\site-plan.txt"));

            // A zipped attachment is unpacked into the job; one whose entry would leave the job's
            // folder stays pending.
            Manager.User.Configuration.Remove("Configuration.EnableDirectTransfer");
            var office = new Client(address);
            office.LoginAsync("demo", "office", "secret").Wait();
            var photos = Zip(("Photos/front.txt", "front"), ("Photos/back.txt", "back"));
            var unsafePhotos = Zip(("../outside.txt", "outside"));
            Upload(office, "photos.zip", photos);
            Upload(office, "unsafe.zip", unsafePhotos);
            var zipped = SendJob(office, "Zipped Ltd", new FormsService.Rest.Model.BinaryFile { Id = "photos.zip", LocalPath = "photos.zip", IsZipped = true, Size = photos.Length });
            var refused = SendJob(office, "Unsafe Ltd", new FormsService.Rest.Model.BinaryFile { Id = "unsafe.zip", LocalPath = "unsafe.zip", IsZipped = true, Size = unsafePhotos.Length });
            HostPlatform.Post(Manager.TriggerSync);
            Shows("Zipped Ltd");
            Until(() => Manager.LoadMessage(zipped)?.DataPending == false, "archive unpacked");
            Assert.Equal("back", System.Text.Encoding.UTF8.GetString(Manager.LoadMessageData(Manager.LoadMessage(zipped), @"Photos\back.txt")));
            Assert.True(Manager.LoadMessage(refused).DataPending);
            Assert.False(Manager.FileExists(@"Message\outside.txt"));
        }

        [Fact]
        public void AJobWhoseFileWouldLeaveItsFolderIsNotStored()
        {
            LogIn();
            var office = new Client(address);
            office.LoginAsync("demo", "office", "secret").Wait();
            var escaping = SendJob(office, "Escaping Ltd", new FormsService.Rest.Model.BinaryFile { Id = "site-plan.txt", LocalPath = @"..\outside.txt", Size = 43 });
            HostPlatform.Post(Manager.TriggerSync);
            Until(() => System.Text.Encoding.UTF8.GetString(Manager.ReadData($@"Log\{DateTime.Now:yyyy-MM-dd}.log")).Contains($"Attachment path for message {escaping} is outside the message folder"), "job refused");
            Assert.Null(Manager.LoadMessage(escaping));
            Assert.False(Manager.FileExists(@"Message\outside.txt"));
        }

        static byte[] Zip(params (string Name, string Text)[] entries)
        {
            using var stream = new MemoryStream();
            using (var zip = new System.IO.Compression.ZipArchive(stream, System.IO.Compression.ZipArchiveMode.Create))
            {
                foreach (var entry in entries)
                {
                    using var writer = new StreamWriter(zip.CreateEntry(entry.Name).Open());
                    writer.Write(entry.Text);
                }
            }
            return stream.ToArray();
        }

        static void Upload(Client client, string id, byte[] data)
        {
            var transferId = client.UploadBeginAsync(id, 1).Result;
            client.UploadAsync(transferId, 0, Convert.ToHexStringLower(MD5.HashData(data)), data).Wait();
            Assert.True(client.UploadEndAsync(transferId).Result);
        }

        static Guid SendJob(Client client, string customer, FormsService.Rest.Model.BinaryFile attachment)
        {
            var id = Guid.NewGuid();
            client.MessageSendAsync(new FormsService.Rest.Model.Message { Id = id, ThreadId = id, Owner = "alice", Sender = "office", Version = "demo-package", Form = "Inspection", Imdb = new() { ["Customer"] = customer }, Attachments = new[] { attachment } }).Wait();
            return id;
        }

        static byte[] DownloadFile(Client client, string id)
        {
            var transfer = client.DownloadBeginAsync(id).Result;
            var data = Enumerable.Range(0, transfer.BlockCount).SelectMany(block => client.DownloadAsync(transfer.Id, block).Result).ToArray();
            client.DownloadEndAsync(transfer.Id).Wait();
            return data;
        }

        [Fact]
        public void TheMessageManagerSearchesFiltersSortsOpensAndCreates()
        {
            LogIn();
            var messages = (MessageManagerViewModel)Manager.FetchCurrentViewModel();
            HostPlatform.Post(() => messages.CurrentSearch = "mill lane");
            Until(() => !Screen.Text.Contains("Acme Ltd") && Screen.Text.Contains("Bolt Works"), "search");
            HostPlatform.Post(() => messages.ClearSearchCommand.Execute(null));
            HostPlatform.Post(() => messages.FilterCommand.Execute("Inspection"));
            Until(() => Screen.Text.Contains("Acme Ltd") && !Screen.Text.Contains("Bolt Works"), "filter");
            HostPlatform.Post(() => messages.FilterCommand.Execute(""));
            HostPlatform.Post(() => messages.SortCommand.Execute("Message.Id"));
            Until(() => Screen.Text.Contains("Acme Ltd") && Screen.Text.IndexOf("Bolt Works") < Screen.Text.IndexOf("Acme Ltd"), "sort by id");
            HostPlatform.Post(() => messages.SortCommand.Execute("Customer"));
            Until(() => Screen.Text.Contains("Bolt Works") && Screen.Text.IndexOf("Acme Ltd") < Screen.Text.IndexOf("Bolt Works"), "sort by customer");

            var processor = Open(messages, Job1);
            Assert.Equal("Inspection", processor.Definition.Attribute("Name").Value);

            Run(Manager.NavigateBackAsync);
            Shows("== MessageManager");
            HostPlatform.Post(() => messages.CreateMessageCommand.Execute("Survey=demo-package"));
            Until(() => Manager.FetchCurrentViewModel() is MessageProcessorViewModel p && p.Message?.Form == "Survey", "create");
            Assert.Equal(MessageSource.Local, processor.Message.MessageSource);
            Assert.Equal("demo-package", processor.Message.ConfigurationPackage);
        }
    }
}
