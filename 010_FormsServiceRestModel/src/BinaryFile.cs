/*
 * Plain data object for one file, with a string id, checksum, local path, integer size and two
 * flags.
 */
namespace FormsService.Rest.Model
{
    public class BinaryFile
    {
        public string Id { get; set; }

        public string Checksum { get; set; }

        public bool IsMultipleFile { get; set; }

        public bool IsZipped { get; set; }

        public string LocalPath { get; set; }

        public int Size { get; set; }
    }
}
