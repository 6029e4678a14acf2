using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using FormsService.Rest.Connector;
using FormsService.Rest.Model;
using FormsService.Rest.Server;
using Xunit;

namespace FieldForce.Tests
{
    public class ClientTests : IDisposable
    {
        static readonly string DataFolder = Path.Combine(AppContext.BaseDirectory, "Data");
        readonly FormsServiceServer server = new FormsServiceServer(DataFolder);
        readonly Client client;

        public ClientTests()
        {
            client = new Client(StartOnFreePort(server));
        }

        /// <summary>
        /// Starts the server on a loopback port that is free; gives its address.
        /// </summary>
        internal static string StartOnFreePort(FormsServiceServer server)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server.Start(port);
            return $"http://127.0.0.1:{port}/";
        }

        public void Dispose() => server.Stop();

        static string Md5(byte[] data) => Convert.ToHexStringLower(MD5.HashData(data));

        async Task<byte[]> DownloadAsync(string id)
        {
            var transfer = await client.DownloadBeginAsync(id);
            var data = new byte[0];
            for (var block = 0; block < transfer.BlockCount; block++)
            {
                data = data.Concat(await client.DownloadAsync(transfer.Id, block)).ToArray();
            }
            await client.DownloadEndAsync(transfer.Id);
            return data;
        }

        [Fact]
        public async Task LoginThenMessagesAreSentListedFetchedAndDataIsQueried()
        {
            await Assert.ThrowsAsync<UnauthorisedException>(() => client.LoginAsync("demo", "alice", "wrong"));
            var user = await client.LoginAsync("demo", "alice", "secret");
            Assert.Equal("Demo jobs", user.Configuration["Branding.MessageManagerTitle"]);

            var listed = (await client.MessageListAsync()).Length;
            var sent = new Message { Id = Guid.NewGuid(), Owner = "alice", Form = "Inspection", Properties = new() { ["Site"] = "South" }, Imdb = new() { ["Customer"] = "Zed & Co" } };
            await client.MessageSendAsync(sent);
            Assert.Equal(listed + 1, (await client.MessageListAsync()).Length);
            Assert.Equal(sent.Id, Assert.Single(await client.MessageSearchAsync(new() { ["Site"] = "South" })).Id);
            Assert.Equal("Zed & Co", (await client.MessageFetchAsync(sent.Id)).Imdb["Customer"]);

            Assert.Equal("Valve", (await client.DataQueryAsync("Parts", new() { ["Code"] = "P200" }))["Description"]);
        }

        [Fact]
        public async Task UploadWithAMissingBlockCompletesOnceResentAndFilesDownload()
        {
            await client.LoginAsync("demo", "alice", "secret");
            var blocks = new[] { "ab", "cd", "ef" }.Select(Encoding.ASCII.GetBytes).ToArray();
            var transferId = await client.UploadBeginAsync("upload-1", 3);
            await client.UploadAsync(transferId, 0, Md5(blocks[0]), blocks[0]);
            await client.UploadAsync(transferId, 2, Md5(blocks[2]), blocks[2]);
            await Assert.ThrowsAsync<RequestException>(() => client.UploadAsync(transferId, 1, Md5(blocks[0]), blocks[1]));
            Assert.Equal(new[] { 1 }, await client.UploadCheckMissingAsync(transferId));
            Assert.False(await client.UploadEndAsync(transferId));
            await client.UploadAsync(transferId, 1, Md5(blocks[1]), blocks[1]);
            Assert.True(await client.UploadEndAsync(transferId));
            Assert.Equal("abcdef", Encoding.ASCII.GetString(await DownloadAsync("upload-1")));

            var item = (await client.FetchConfigurationPackageAsync("demo-package")).ConfigurationItems.Single(i => i.LocalPath == "Inspection.xml");
            Assert.Equal(File.ReadAllBytes(Path.Combine(DataFolder, "packages", "demo-package", item.LocalPath)), await DownloadAsync(item.Id));
        }
    }
}
