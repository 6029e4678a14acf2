/*
 * Message metadata as plain properties: Guid ids for the message and its thread, strings for
 * owner, sender, version and form, and a string dictionary.
 */
using System;
using System.Collections.Generic;

namespace FormsService.Rest.Model
{
    public class MessageHeader
    {
        public Guid Id { get; set; }

        public Guid ThreadId { get; set; }

        public string Owner { get; set; }

        public string Sender { get; set; }

        public string Version { get; set; }

        public string Form { get; set; }

        /// <summary>
        /// Null unless assigned, like the other reference-type properties here.
        /// </summary>
        public Dictionary<string, string> Properties { get; set; }
    }
}
