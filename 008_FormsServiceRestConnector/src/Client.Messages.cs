/*
 * Lists, searches, fetches, sends and deletes messages through the session-bound request helpers.
 */
using FormsService.Rest.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FormsService.Rest.Connector
{
    public partial class Client
    {
        public async Task<MessageHeader[]> MessageListAsync()
        {
            var response = await GetAsync<MessageHeader[]>("/api/Messages");
            return response;
        }

        /// <summary>
        /// Search is a POST to the same path as the list, with the filter parameters as the JSON
        /// body.
        /// </summary>
        public async Task<MessageHeader[]> MessageSearchAsync(Dictionary<string, string> parameters)
        {
            var response = await PostAsync<MessageHeader[]>("/api/Messages", parameters);
            return response;
        }

        public async Task<Message> MessageFetchAsync(Guid id)
        {
            var response = await GetAsync<Message>($"/api/Messages/{id}");
            return response;
        }

        public async Task MessageSendAsync(Message message)
        {
            // The message's own Id picks the URL, and the whole message is sent as the body.
            await PostAsync($"/api/Messages/{message.Id}", message);
        }

        public async Task MessageDeleteAsync(Guid id)
        {
            await DeleteAsync($"/api/Messages/{id}");
        }
    }
}
