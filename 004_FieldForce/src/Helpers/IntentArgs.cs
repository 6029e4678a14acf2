using System.Collections.Generic;

namespace FieldForce.Helpers
{
    /// <summary>
    /// The extras the app was launched with. The host sets Instance, possibly before the app has
    /// started.
    /// </summary>
    public class IntentArgs
    {
        public static IntentArgs Instance { get; set; }

        public Dictionary<string, string> Imdb { get; set; }
    }
}
