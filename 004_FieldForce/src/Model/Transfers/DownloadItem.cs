namespace FieldForce.Model.Transfers
{
    /// <summary>
    /// One file to fetch: RemotePath is the server's file id, LocalPath where it goes under the
    /// download's folder.
    /// </summary>
    public class DownloadItem
    {
        public string RemotePath { get; set; }

        public string LocalPath { get; set; }

        public string Checksum { get; set; }

        public int Size { get; set; }

        public bool IsArchive { get; set; }
    }
}
