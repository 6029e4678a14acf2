using System;

namespace FieldForce.Model.Transfers
{
    /// <summary>
    /// A queued download, kept as Downloads\{Ticks}-{Id}.json until all its pending items are in.
    /// </summary>
    public class Download
    {
        public Guid Id { get; set; }

        public string Title { get; set; }

        public long Ticks { get; set; }

        public string LocalPath { get; set; }

        public DownloadType TransferType { get; set; }

        public Guid MessageId { get; set; }

        public DownloadItem[] Items { get; set; }

        public DownloadItem[] PendingItems { get; set; }

        /// <summary>
        /// Set when the files come from one direct download address instead of block transfers.
        /// </summary>
        public string RemotePath { get; set; }
    }
}
