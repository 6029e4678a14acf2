using FieldForce.Core;

namespace FieldForce.Model.Web
{
    /// <summary>
    /// What a web page talks to: the platform's web view sets itself as WebView and hands each
    /// call of the page's injector.Notify to ExecuteScript.
    /// </summary>
    public interface IWebViewModel
    {
        IWebView WebView { get; set; }

        Manager Manager { get; }

        void ExecuteScript(ScriptModel scriptModel);

        /// <summary>
        /// The page's functions told of a door lock that comes in or goes out of range.
        /// </summary>
        string OnLockConnectedCallback { get; set; }

        string OnLockDisconnectedCallback { get; set; }
    }
}
