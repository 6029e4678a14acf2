using System;
using System.Collections.Generic;

namespace FieldForce.Helpers
{
    /// <summary>
    /// A link the app was opened with: taaptrak://{Action}/{Id}?{Imdb}. The host sets Instance,
    /// possibly before the app has started.
    /// </summary>
    public class ProtocolArgs
    {
        public static ProtocolArgs Instance { get; set; }

        public string Action { get; set; }

        public Guid Id { get; set; }

        public Dictionary<string, string> Imdb { get; set; }
    }
}
