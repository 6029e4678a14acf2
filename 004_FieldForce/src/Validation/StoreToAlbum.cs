/*
 * Decodes base64 data taken from the store and passes the bytes and a file name to the manager's
 * StoreToAlbumAsync. Any failure is ignored, and the action always returns no messages.
 */
using System;
using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class StoreToAlbum : ScriptAction
    {
        public override void Initialise()
        {
            Base64 = Definition.AttributeValue("Base64");
            Filename = Definition.AttributeValue("Filename");
        }

        public string Base64 { get; set; }

        public string Filename { get; set; }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            try
            {
                var base64 = imdb.Merge(prefix, Base64);
                // Without a file name, a new GUID with a .jpg extension is used, so repeated runs
                // get different names.
                var filename = imdb.Merge(prefix, Filename).IfNullOrEmpty($"{Guid.NewGuid()}.jpg");

                // Invalid base64 throws here and is caught below, just as a failure from the store
                // call is.
                var bytes = Convert.FromBase64String(base64);
                await MessageProcessorViewModel.Manager.StoreToAlbumAsync(bytes, filename);
            }
            catch
            {
                // Ignore
            }

            return new string[0];
        }
    }
}
