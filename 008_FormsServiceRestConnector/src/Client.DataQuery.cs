/*
 * Runs a named data query on the service: the parameters go as a JSON body and a string map comes
 * back.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FormsService.Rest.Connector
{
    public partial class Client
    {
        public async Task<Dictionary<string, string>> DataQueryAsync(string queryName, Dictionary<string, string> parameters)
        {
            var results = await PostAsync<Dictionary<string, string>>($"/api/DataQuery/{queryName.Encode()}", parameters);
            return results;
        }
    }
}
