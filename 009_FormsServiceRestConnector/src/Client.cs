/*
 * A client for a Forms REST service: it logs in to get a session Guid, then calls message,
 * download, upload, data-query, configuration-package and reset-request endpoints under that
 * session. Each public method builds a relative path and hands it to a private Get/Post/Delete
 * helper. The helper goes through SendAsync, which adds the SessionId header, serialises any body
 * to JSON and returns the response text for Json.NET to deserialise. LoginAsync has to succeed
 * first, because every call that uses the stored SessionId fails while it is still Guid.Empty.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

using FormsService.Rest.Model;

using Newtonsoft.Json;

namespace FormsService.Rest.Connector
{
    public class Client
    {
        /// <summary>
        /// The address is only stored here; each request uses it as the base URI, and the request
        /// path replaces any path it has.
        /// </summary>
        public Client(string clientAddress)
        {
            ClientAddress = clientAddress;
        }

        public string ClientAddress { get; }
        /// <summary>
        /// Stays Guid.Empty until LoginAsync completes, and IsAuthenticated tests exactly that.
        /// </summary>
        public Guid SessionId { get; private set; }
        public bool IsAuthenticated { get => SessionId != Guid.Empty; }

        /// <summary>
        /// Login takes two round trips: an unauthenticated GET turns clientId into a session Guid,
        /// and a POST under that Guid checks the credentials and returns the User.
        /// </summary>
        public async Task<User> LoginAsync(string clientId, string username, string password, Dictionary<string, string> parameters = null)
        {
            var sessionJson = await new HttpClient().GetStringAsync(new UriBuilder(ClientAddress) { Path = $"api/Sessions/{clientId.Encode()}" }.Uri);
            var sessionId = JsonConvert.DeserializeObject<Guid>(sessionJson);
            var user = await PostAsync<User>(sessionId, $"/api/Sessions/{username.Encode()}/{Extensions.Encode(password)}", parameters);
            // SessionId is set only after the credential POST returns, so if it throws, the client
            // keeps its earlier session state.
            SessionId = sessionId;
            return user;
        }

        public async Task<MessageHeader[]> MessageListAsync()
        {
            return await GetAsync<MessageHeader[]>("/api/Messages");
        }

        public async Task<MessageHeader[]> MessageSearchAsync(Dictionary<string, string> parameters)
        {
            return await PostAsync<MessageHeader[]>("/api/Messages", parameters);
        }

        public async Task<Message> MessageFetchAsync(Guid id)
        {
            return await GetAsync<Message>($"/api/Messages/{id}");
        }

        public async Task MessageSendAsync(Message message)
        {
            await PostAsync($"/api/Messages/{message.Id}", message);
        }

        public async Task MessageDeleteAsync(Guid id)
        {
            await DeleteAsync($"/api/Messages/{id}");
        }

        public async Task<Uri> DownloadDirectAsync(BinaryFileHeader[] binaryFiles)
        {
            return await PostAsync<Uri>($"/api/Downloads", binaryFiles);
        }

        /// <summary>
        /// The id is sent as the JSON body, not in the path; the returned BinaryTransfer supplies
        /// the transfer Guid for DownloadAsync and DownloadEndAsync.
        /// </summary>
        public async Task<BinaryTransfer> DownloadBeginAsync(string id)
        {
            return await PostAsync<BinaryTransfer>("/api/Downloads/Begin", id);
        }

        /// <summary>
        /// Json.NET reads byte[] from a base64 JSON string, so the server's block comes back
        /// already decoded.
        /// </summary>
        public async Task<byte[]> DownloadAsync(Guid transferId, int blockNumber)
        {
            return await GetAsync<byte[]>($"/api/Downloads/{transferId}/{blockNumber}");
        }

        public async Task DownloadEndAsync(Guid transferId)
        {
            // With null content SendAsync attaches no body, so this POST is empty.
            await PostAsync($"/api/Downloads/End/{transferId}", null);
        }

        /// <summary>
        /// The Guid returned here is the transferId that UploadAsync, UploadCheckMissingAsync and
        /// UploadEndAsync all take.
        /// </summary>
        public async Task<Guid> UploadBeginAsync(string id, int blockCount)
        {
            return await PostAsync<Guid>($"/api/Uploads/Begin/{blockCount}", id);
        }

        /// <summary>
        /// The md5 string goes into the path as given, and data is posted as a base64 JSON string.
        /// </summary>
        public async Task UploadAsync(Guid transferId, int blockNumber, string md5, byte[] data)
        {
            await PostAsync($"/api/Uploads/{transferId}/{blockNumber}/{md5}", data);
        }

        /// <summary>
        /// Tell Forms server that Upload is complete.
        /// </summary>
        /// <param name="transferId">Identify transferring by the Guid returned by UploadBeginAsync</param>
        public async Task<bool> UploadEndAsync(Guid transferId)
        {
            return await PostAsync<bool>($"/api/Uploads/End/{transferId}", null);
        }

        public async Task<int[]> UploadCheckMissingAsync(Guid transferId)
        {
            return await GetAsync<int[]>($"/api/Uploads/CheckMissing/{transferId}");
        }

        public async Task<Dictionary<string, string>> DataQueryAsync(string queryName, Dictionary<string, string> parameters)
        {
            return await PostAsync<Dictionary<string, string>>($"/api/DataQuery/{queryName.Encode()}", parameters);
        }

        public async Task<ConfigurationPackage> FetchConfigurationPackageAsync(string id)
        {
            return await GetAsync<ConfigurationPackage>($"/api/ConfigurationPackages/{id.Encode()}");
        }

        /// <summary>
        /// Each reset-request call passes a fresh random Guid as its session, which gets past
        /// SendAsync's empty-session check without logging in.
        /// </summary>
        public async Task<ResetRequest> CreateResetRequestAsync(string clientId, string username, string requestText)
        {
            return await PostAsync<ResetRequest>(Guid.NewGuid(), $"/api/ResetRequests/{clientId}", new ResetRequestRequest { ClientId = clientId, Username = username, RequestText = requestText });
        }

        public async Task<ResetRequest> CheckResetRequestAsync(string clientId, Guid id)
        {
            return await GetAsync<ResetRequest>(Guid.NewGuid(), $"/api/ResetRequests/{clientId}/{id}");
        }

        public async Task<ResetRequest> CancelResetRequestAsync(string clientId, Guid id)
        {
            return await DeleteAsync<ResetRequest>(Guid.NewGuid(), $"/api/ResetRequests/{clientId}/{id}");
        }

        /// <summary>
        /// The overloads without a Guid use the stored SessionId, and those with one use the
        /// caller's Guid; all deserialise the response text into T.
        /// </summary>
        private async Task<T> GetAsync<T>(string path)
        {
            return JsonConvert.DeserializeObject<T>(await SendAsync(HttpMethod.Get, SessionId, path));
        }

        private async Task<T> GetAsync<T>(Guid sessionId, string path)
        {
            return JsonConvert.DeserializeObject<T>(await SendAsync(HttpMethod.Get, sessionId, path));
        }

        private async Task<T> PostAsync<T>(Guid sessionId, string path, object content = null)
        {
            return JsonConvert.DeserializeObject<T>(await SendAsync(HttpMethod.Post, sessionId, path, content));
        }

        private async Task<T> PostAsync<T>(string path, object content = null)
        {
            return JsonConvert.DeserializeObject<T>(await SendAsync(HttpMethod.Post, SessionId, path, content));
        }

        private async Task PostAsync(string path, object content = null)
        {
            await SendAsync(HttpMethod.Post, SessionId, path, content);
        }

        private async Task DeleteAsync(string path)
        {
            await SendAsync(HttpMethod.Delete, SessionId, path);
        }

        private async Task<T> DeleteAsync<T>(Guid sessionId, string path)
        {
            return JsonConvert.DeserializeObject<T>(await SendAsync(HttpMethod.Delete, sessionId, path));
        }

        /// <summary>
        /// All HTTP traffic goes through here; it returns the raw response body and turns any
        /// non-success status into an exception.
        /// </summary>
        private async Task<string> SendAsync(HttpMethod method, Guid sessionId, string path, object content = null)
        {
            // This check runs before any network access, so calling an authenticated method before
            // login fails at once with a plain Exception.
            if (sessionId == Guid.Empty)
            {
                throw new Exception("Forms Service not authenticated");
            }

            var client = new HttpClient();
            // UriBuilder keeps the scheme, host and port of ClientAddress and swaps in the path,
            // so any path in ClientAddress is dropped.
            var request = new HttpRequestMessage(method, new UriBuilder(ClientAddress) { Path = path }.Uri);
            request.Headers.Add("SessionId", sessionId.ToString());

            if (content != null)
            {
                // The body is JSON text; Encoding.Unicode makes StringContent send it as UTF-16.
                request.Content = new StringContent(JsonConvert.SerializeObject(content), Encoding.Unicode, "application/json");
            }

            var response = await client.SendAsync(request);

            if (!response.IsSuccessStatusCode)
            {
                // A 401 is raised as UnauthorisedException with empty content, and other failures
                // carry the status code and the server's error body.
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorisedException();
                }

                var statusCode = response.StatusCode;
                var errorContent = await response.Content.ReadAsStringAsync();

                throw new RequestException(statusCode, errorContent);
            }

            return await response.Content.ReadAsStringAsync();
        }
    }

    /// <summary>
    /// Derives from RequestException, so a handler for RequestException also catches unauthorised
    /// responses.
    /// </summary>
    public class UnauthorisedException : RequestException
    {
        public UnauthorisedException() : base(HttpStatusCode.Unauthorized, string.Empty) { }
    }

    public class RequestException: Exception
    {
        public RequestException(HttpStatusCode statusCode, string content)
        {
            StatusCode = statusCode;
            Content = content;
        }

        public HttpStatusCode StatusCode { get; }
        public string Content { get; }
    }

    public static class Extensions
    {
        /// <summary>
        /// Escapes a string for use as a path segment; for example "a b/c" becomes "a+b%2Fc", so a
        /// slash can't split the segment.
        /// </summary>
        public static string Encode(this string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }
}
