using System;
using System.Collections.Generic;

namespace FormsService.Rest.Model
{
    /// <summary>
    /// The signed-in user as the server returns it from a login; Configuration holds the user's
    /// settings as string pairs.
    /// </summary>
    public class User
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Username { get; set; }

        public Dictionary<string, string> Configuration { get; set; }

        public string[] Roles { get; set; }
    }
}
