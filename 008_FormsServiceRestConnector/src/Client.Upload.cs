using System;
using System.Threading.Tasks;

namespace FormsService.Rest.Connector
{
    // Files are sent in blocks of bytes rather than as a single body, so no large buffer is needed and a failed transfer can be resumed.
    // - start the upload with Begin, giving the number of blocks
    // - repeatedly upload blocks of bytes until all sent
    // - finally you tell the server you are finished with End.
    // - If you lose connection you can resume by calling CheckMissing, which tells you which data blocks you still need to send
    // Each block is sent with an MD5 hash of its data.

    public partial class Client
    {
        public async Task<Guid> UploadBeginAsync(string id, int blockCount)
        {
            // The id is sent as the JSON body, not in the path, and the returned transfer id is
            // used by every later upload call.
            var transferId = await PostAsync<Guid>($"/api/Uploads/Begin/{blockCount}", id);
            return transferId;
        }

        public async Task UploadAsync(Guid transferId, int blockNumber, string md5, byte[] data)
        {
            // The md5 goes into the path as given, and Json.NET sends the data as a base64 string.
            await PostAsync($"/api/Uploads/{transferId}/{blockNumber}/{md5}", data);
        }

        public async Task<bool> UploadEndAsync(Guid transferId)
        {
            var result = await PostAsync<bool>($"/api/Uploads/End/{transferId}", null);
            return result;
        }

        public async Task<int[]> UploadCheckMissingAsync(Guid transferId)
        {
            // Returns the block numbers the server still lacks, so a transfer can resume after a
            // lost connection.
            var result = await GetAsync<int[]>($"/api/Uploads/CheckMissing/{transferId}");
            return result;
        }
    }
}
