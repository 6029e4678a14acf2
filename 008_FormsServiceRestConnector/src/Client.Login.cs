/*
 * Logs in in two steps: a plain GET opens a session and returns its id, then the credentials are
 * posted under that id. The id is stored only after the POST succeeds, so a failed login leaves
 * the earlier session state unchanged.
 */
using FormsService.Rest.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace FormsService.Rest.Connector
{
    public partial class Client
    {
        public async Task<User> LoginAsync(string clientId, string username, string password, Dictionary<string, string> parameters = null)
        {
            var client = new HttpClient();

            //GET starts the session and returns its id, which the authenticating POST needs
            var responseSessionId = await client.GetStringAsync(new UriBuilder(ClientAddress) { Path = $"api/Sessions/{clientId.Encode()}" }.Uri);
            var sessionId = JsonConvert.DeserializeObject<Guid>(responseSessionId);

            // The id is passed explicitly because SessionId is still unset, and SendAsync would
            // otherwise reject the call.
            var user = await PostAsync<User>(sessionId, $"/api/Sessions/{username.Encode()}/{password.Encode()}", parameters);
            SessionId = sessionId;

            return user;
        }
    }
}
