/*
 * Holds the shared HTTP plumbing that every public request method of the client goes through. The
 * GET, POST and DELETE helpers all end in SendAsync, which attaches the session id as a header,
 * sends any content as JSON and returns the raw response text. The typed helpers then parse that
 * text as JSON. The stored SessionId is used unless the caller passes one, as LoginAsync does
 * before the session is stored.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Net;

namespace FormsService.Rest.Connector
{
    public partial class Client
    {
        async Task<T> GetAsync<T>(string path)
        {
            var content = await SendAsync(HttpMethod.Get, SessionId, path);
            return JsonConvert.DeserializeObject<T>(content);
        }

        async Task<T> PostAsync<T>(Guid sessionId, string path, object content = null)
        {
            var responseBody = await SendAsync(HttpMethod.Post, sessionId, path, content);
            return JsonConvert.DeserializeObject<T>(responseBody);
        }

        async Task<T> PostAsync<T>(string path, object content = null)
        {
            var responseBody = await SendAsync(HttpMethod.Post, SessionId, path, content);
            return JsonConvert.DeserializeObject<T>(responseBody);
        }

        async Task PostAsync(string path, object content = null)
        {
            await SendAsync(HttpMethod.Post, SessionId, path, content);
        }

        async Task DeleteAsync(string path)
        {
            await SendAsync(HttpMethod.Delete, SessionId, path);
        }

        async Task<string> SendAsync(HttpMethod method, Guid sessionId, string path, object content = null)
        {
            // An empty id means no login has completed, so no request is sent.
            if (sessionId == Guid.Empty)
                throw new Exception("Forms Service not authenticated");

            var httpClient = new HttpClient();
            var request = new HttpRequestMessage(method, new UriBuilder(ClientAddress) { Path = path }.Uri);
            request.Headers.Add("SessionId", sessionId.ToString());
            if (content != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(content), System.Text.Encoding.Unicode, "application/json");
            var response = await httpClient.SendAsync(request);
            if (!response.IsSuccessStatusCode)
            {
                // A 401 becomes its own exception before the body is read, so that case carries no
                // response text.
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                    throw new UnauthorisedException();

                var responseString = await response.Content.ReadAsStringAsync();
                throw new RequestException(response.StatusCode, responseString);
            }

            var responseBody = await response.Content.ReadAsStringAsync();
            return responseBody;
        }
    }
}
