using FormsService.Rest.Model;
using System;
using System.Threading.Tasks;

namespace FormsService.Rest.Connector
{
    public partial class Client
    {
        // Files are transferred in blocks of bytes rather than as a single body, so large files can be handled.
        // - start the download with Begin
        // - repeatedly download blocks of bytes until all received
        // - finally you tell the server you are finished.

        public async Task<Uri> DownloadDirectAsync(BinaryFileHeader[] binaryFiles)
        {
            // The server answers with a URI for the listed files, not with their bytes.
            var result = await PostAsync<Uri>("/api/Downloads", binaryFiles);
            return result;
        }


        public async Task<BinaryTransfer> DownloadBeginAsync(string id)
        {
            var binaryTransfer = await GetAsync<BinaryTransfer>($"/api/Downloads/{id.Encode()}");
            return binaryTransfer;
        }

        public async Task<byte[]> DownloadAsync(Guid transferId, int blockNumber)
        {
            // Json.NET reads a byte[] from a base64 string, so each block's bytes arrive
            // base64-encoded in the JSON body.
            var data = await GetAsync<byte[]>($"/api/Downloads/{transferId}/{blockNumber}");
            return data;
        }

        public async Task DownloadEndAsync(Guid transferId)
        {
            // Deleting the transfer is the final step that tells the server the download is
            // finished.
            await DeleteAsync($"/api/Downloads/{transferId}");
        }
    }
}
