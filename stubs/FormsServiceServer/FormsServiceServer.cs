// Stands in for the FormsService server: the REST endpoints that 009's Client calls, served on 127.0.0.1 from a data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

using FormsService.Rest.Model;

using Newtonsoft.Json;

namespace FormsService.Rest.Server
{
    public class FormsServiceServer
    {
        const int BlockSize = 65536;

        class Account
        {
            public string ClientId { get; set; }
            public string Password { get; set; }
            public User User { get; set; }
        }

        class Session
        {
            public string ClientId;
            public User User;
        }

        class Upload
        {
            public string Id;
            public byte[][] Blocks;
        }

        readonly string dataFolder;
        readonly Account[] accounts;
        readonly Dictionary<Guid, Message> messages;
        readonly Dictionary<string, ConfigurationPackage> packages = new();
        readonly Dictionary<string, byte[]> files = new();
        readonly Dictionary<Guid, Session> sessions = new();
        readonly Dictionary<Guid, byte[]> downloads = new();
        readonly Dictionary<Guid, Upload> uploads = new();
        readonly Dictionary<(string, Guid), ResetRequest> resetRequests = new();
        HttpListener listener;

        public FormsServiceServer(string dataFolder)
        {
            this.dataFolder = dataFolder;
            accounts = Read<Account[]>(File.ReadAllText(Path.Combine(dataFolder, "users.json")));
            messages = Directory.GetFiles(Path.Combine(dataFolder, "messages"), "*.json").Select(f => Read<Message>(File.ReadAllText(f))).ToDictionary(m => m.Id);
            foreach (var file in Directory.GetFiles(Path.Combine(dataFolder, "files")))
            {
                files[Path.GetFileName(file)] = File.ReadAllBytes(file);
            }
            foreach (var folder in Directory.GetDirectories(Path.Combine(dataFolder, "packages")))
            {
                var package = Read<ConfigurationPackage>(File.ReadAllText(Path.Combine(folder, "package.json")));
                package.ConfigurationItems = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Where(f => f != Path.Combine(folder, "package.json")).Select(f =>
                {
                    // LocalPath uses backslashes, as the app's storage paths do.
                    var localPath = Path.GetRelativePath(folder, f).Replace('/', '\\');
                    var data = File.ReadAllBytes(f);
                    var item = new BinaryFile { Id = package.Id + "/" + localPath, LocalPath = localPath, Size = data.Length, Checksum = Md5(data) };
                    files[item.Id] = data;
                    return item;
                }).ToArray();
                packages[package.Id] = package;
            }
        }

        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            _ = ListenAsync();
        }

        public void Stop() => listener.Close();

        async Task ListenAsync()
        {
            while (listener.IsListening)
            {
                try
                {
                    Respond(await listener.GetContextAsync());
                }
                catch (Exception)
                {
                    // A request the listener already answered itself (e.g. 411), or the listener stopping.
                }
            }
        }

        void Respond(HttpListenerContext context)
        {
            var response = context.Response;
            byte[] data;
            try
            {
                // The client URL-encodes path parts (a space arrives as '+'), so each segment is decoded on its own.
                var p = context.Request.RawUrl.Split('?')[0].Split('/', StringSplitOptions.RemoveEmptyEntries).Select(WebUtility.UrlDecode).ToArray();
                Array.Resize(ref p, Math.Max(p.Length, 6));
                // Bodies come as UTF-16 JSON; ContentEncoding follows the charset of the Content-Type.
                var body = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding).ReadToEnd();
                var result = Handle(context.Request, p, body);
                data = result as byte[] ?? Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
                response.ContentType = result is byte[] ? "application/zip" : "application/json; charset=utf-8";
            }
            catch (Exception e)
            {
                response.StatusCode = (int)((e as HttpRequestException)?.StatusCode ?? HttpStatusCode.InternalServerError);
                data = Encoding.UTF8.GetBytes(e.Message);
            }
            response.OutputStream.Write(data);
            response.Close();
        }

        object Handle(HttpListenerRequest request, string[] p, string body)
        {
            var method = request.HttpMethod;
            Guid.TryParse(request.Headers["SessionId"], out var sessionId);
            switch (p[1])
            {
                case "Sessions" when method == "GET":
                    var newId = Guid.NewGuid();
                    sessions[newId] = new Session { ClientId = p[2] };
                    return newId;
                case "Sessions":
                    var session = sessions.GetValueOrDefault(sessionId) ?? throw Fail(HttpStatusCode.Unauthorized);
                    var account = accounts.FirstOrDefault(a => a.ClientId == session.ClientId && string.Equals(a.User.Username, p[2], StringComparison.OrdinalIgnoreCase) && a.Password == p[3]);
                    return session.User = account?.User ?? throw Fail(HttpStatusCode.Unauthorized);
                case "ResetRequests" when method == "POST":
                    var resetRequest = new ResetRequest { Id = Guid.NewGuid(), RequestText = Read<ResetRequestRequest>(body).RequestText };
                    return resetRequests[(p[2], resetRequest.Id)] = resetRequest;
                case "ResetRequests":
                    var key = (p[2], Guid.Parse(p[3]));
                    var found = Find(resetRequests, key);
                    if (method == "DELETE")
                    {
                        resetRequests.Remove(key);
                    }
                    return found;
                case "Downloads" when p[2] == "Direct":
                    return Find(files, p[3]);
            }

            var user = sessions.GetValueOrDefault(sessionId)?.User ?? throw Fail(HttpStatusCode.Unauthorized);
            switch (p[1])
            {
                case "Messages" when p[2] == null:
                    var filter = method == "POST" ? Read<Dictionary<string, string>>(body) : new();
                    return messages.Values.Where(m => m.Owner == user.Username && filter.All(f => m.Properties?.GetValueOrDefault(f.Key) == f.Value))
                        .Select(m => new MessageHeader { Id = m.Id, ThreadId = m.ThreadId, Owner = m.Owner, Sender = m.Sender, Version = m.Version, Form = m.Form, Properties = m.Properties }).ToArray();
                case "Messages" when method == "GET":
                    return Find(messages, Guid.Parse(p[2]));
                case "Messages" when method == "POST":
                    return messages[Guid.Parse(p[2])] = Read<Message>(body);
                case "Messages" when method == "DELETE":
                    return messages.Remove(Guid.Parse(p[2])) ? null : throw Fail(HttpStatusCode.NotFound);
                case "Downloads" when p[2] == null:
                    // Direct download: one zip of the named files, fetched whole from the returned address.
                    var zipId = Guid.NewGuid().ToString();
                    files[zipId] = Zip(Read<BinaryFileHeader[]>(body));
                    return new Uri(request.Url, "/api/Downloads/Direct/" + zipId);
                case "Downloads" when p[2] == "Begin":
                    var file = Find(files, Read<string>(body));
                    var transfer = new BinaryTransfer { Id = Guid.NewGuid(), BlockCount = (file.Length + BlockSize - 1) / BlockSize, IsReady = true };
                    downloads[transfer.Id] = file;
                    return transfer;
                case "Downloads" when p[2] == "End":
                    return downloads.Remove(Guid.Parse(p[3]));
                case "Downloads":
                    var download = Find(downloads, Guid.Parse(p[2]));
                    var offset = int.Parse(p[3]) * BlockSize;
                    return Convert.ToBase64String(download, offset, Math.Min(BlockSize, download.Length - offset));
                case "Uploads" when p[2] == "Begin":
                    var transferId = Guid.NewGuid();
                    uploads[transferId] = new Upload { Id = Read<string>(body), Blocks = new byte[int.Parse(p[3])][] };
                    return transferId;
                case "Uploads" when p[2] == "CheckMissing":
                    return Missing(Find(uploads, Guid.Parse(p[3])));
                case "Uploads" when p[2] == "End":
                    var upload = Find(uploads, Guid.Parse(p[3]));
                    if (Missing(upload).Length > 0)
                    {
                        return false;
                    }
                    files[upload.Id] = upload.Blocks.SelectMany(b => b).ToArray();
                    return uploads.Remove(Guid.Parse(p[3]));
                case "Uploads":
                    var block = Read<byte[]>(body);
                    if (!string.Equals(Md5(block), p[4], StringComparison.OrdinalIgnoreCase))
                    {
                        throw Fail(HttpStatusCode.BadRequest, "MD5 does not match the block");
                    }
                    Find(uploads, Guid.Parse(p[2])).Blocks[int.Parse(p[3])] = block;
                    return null;
                case "DataQuery":
                    // First CSV row names the columns; answers the first row whose columns equal the posted parameters
                    // (parameters that name no column are ignored).
                    var table = Path.Combine(dataFolder, "queries", p[2] + ".csv");
                    if (!File.Exists(table))
                    {
                        throw Fail(HttpStatusCode.NotFound, $"No query {p[2]}");
                    }
                    var parameters = Read<Dictionary<string, string>>(body) ?? new();
                    var rows = File.ReadAllLines(table).Where(l => l != "").Select(l => l.Split(',')).ToArray();
                    return rows.Skip(1).Select(r => rows[0].Zip(r).ToDictionary(c => c.First, c => c.Second))
                        .FirstOrDefault(r => parameters.All(f => !r.ContainsKey(f.Key) || r[f.Key] == f.Value)) ?? throw Fail(HttpStatusCode.NotFound, "No row matches");
                case "ConfigurationPackages":
                    return Find(packages, p[2]);
            }
            throw Fail(HttpStatusCode.NotFound);
        }

        byte[] Zip(BinaryFileHeader[] headers)
        {
            using var stream = new MemoryStream();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                foreach (var header in headers)
                {
                    using var entry = zip.CreateEntry(header.Uri).Open();
                    entry.Write(Find(files, header.Uri));
                }
            }
            return stream.ToArray();
        }

        static int[] Missing(Upload upload) => Enumerable.Range(0, upload.Blocks.Length).Where(i => upload.Blocks[i] == null).ToArray();

        static string Md5(byte[] data) => Convert.ToHexStringLower(MD5.HashData(data));

        static T Read<T>(string json) => JsonConvert.DeserializeObject<T>(json);

        static T Find<TKey, T>(Dictionary<TKey, T> items, TKey key) => items.TryGetValue(key, out var item) ? item : throw Fail(HttpStatusCode.NotFound, $"{key} not found");

        static Exception Fail(HttpStatusCode statusCode, string text = "") => new HttpRequestException(text, null, statusCode);
    }
}
