/*
 * Two data objects: one carries a client id, username and request text; the other holds a Guid id,
 * both texts and the outcome.
 */
using System;

namespace FormsService.Rest.Model
{
    public class ResetRequestRequest
    {
        public string ClientId { get; set; }
        public string Username { get; set; }
        public string RequestText { get; set; }
    }

    public class ResetRequest
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Nullable, so it stays null until true or false is assigned.
        /// </summary>
        public bool? Granted { get; set; }
        public string RequestText { get; set; }
        public string ResponseText { get; set; }
    }
}
