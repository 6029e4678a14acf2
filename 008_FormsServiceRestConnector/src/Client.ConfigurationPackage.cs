/*
 * Fetches the configuration package with the given id from the service, using the current session.
 */
using FormsService.Rest.Model;
using System.Threading.Tasks;

namespace FormsService.Rest.Connector
{
    public partial class Client
    {
        public async Task<ConfigurationPackage> FetchConfigurationPackageAsync(string id) =>
            await GetAsync<ConfigurationPackage>($"/api/ConfigurationPackages/{id.Encode()}");
    }
}
