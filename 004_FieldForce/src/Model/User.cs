using System;
using System.Collections.Generic;

namespace FieldForce.Model
{
    /// <summary>
    /// The user logged in on this device, kept encrypted in User.json. Password is kept for
    /// offline login and for a new server session after a restart.
    /// </summary>
    public class User
    {
        public string ClientId { get; set; }

        public Guid Id { get; set; }

        public string Username { get; set; }

        public string Name { get; set; }

        public string Password { get; set; }

        public bool IsStandalone { get; set; }

        public Dictionary<string, string> Configuration { get; set; } = new Dictionary<string, string>();
    }
}
