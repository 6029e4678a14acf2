using System;
using FieldForce.Core;
using Newtonsoft.Json;

namespace FieldForce.Model.Transfers
{
    /// <summary>
    /// A queued upload, kept as Uploads\{Ticks}-{Id}\Upload.json with each item's data beside it
    /// as {item Id}.data; Uploads holds the groups nested in it.
    /// </summary>
    public class Upload : NotifyBase
    {
        public Guid Id { get; set; }

        public string Title { get; set; }

        public long Ticks { get; set; }

        public bool GroupAttachments { get; set; }

        public UploadItem[] Items { get; set; }

        public Message[] Messages { get; set; }

        public Upload[] Uploads { get; set; }

        double _complete;

        /// <summary>
        /// The part of the files sent so far, from 0 to 1.
        /// </summary>
        [JsonIgnore]
        public double Complete
        {
            get => _complete;
            set => SetProperty(ref _complete, value);
        }
    }
}
