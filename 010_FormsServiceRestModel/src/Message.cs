/*
 * Extends MessageHeader with a string-to-string dictionary and an array of BinaryFile attachments.
 */
using System.Collections.Generic;

namespace FormsService.Rest.Model
{
    public class Message : MessageHeader
    {
        public Dictionary<string, string> Imdb { get; set; }

        public BinaryFile[] Attachments { get; set; }
    }
}
