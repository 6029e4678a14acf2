using System.Collections.Generic;

namespace FieldForce.Model.Web
{
    /// <summary>
    /// A call from a web page, as its script passes it to injector.Notify(json): the method to
    /// run, its parameters, the function to call back (else "on" and the method's name), and a
    /// state the reply carries back unchanged.
    /// </summary>
    public class ScriptModel
    {
        public string Method { get; set; }

        public Dictionary<string, string> Parameters { get; set; } = new Dictionary<string, string>();

        public string Callback { get; set; }

        public object State { get; set; }

        /// <summary>
        /// Shows the busy indicator while the method runs.
        /// </summary>
        public bool EnableBusyIndicator { get; set; }
    }
}
