using FieldForce.Core;
using FieldForce.Managers;
using FieldForce.Model.Web;

namespace FieldForce.Controls
{
    /// <summary>
    /// A web page in the form: Location (a web address by default, or a file of the app's storage
    /// with LocationType="FileName"), ErrorLocation for a page that fails to load, Height. The
    /// page's calls go through its WebManager to the web actions.
    /// </summary>
    [Expose(typeof(Control))]
    public class WebViewControl : Control, IWebViewModel
    {
        public WebViewControl(Manager manager) : base(manager)
        {
        }

        protected override void Initialise()
        {
            Location = Definition.AttributeValue("Location");
            LocationType = Definition.AttributeValue("LocationType", LocationType.WebUri);
            ErrorLocation = Definition.AttributeValue("ErrorLocation");
            Height = Definition.AttributeValue("Height", -1d);
            WebManager = new WebManager(Manager, this);
        }

        public WebManager WebManager { get; private set; }

        public IWebView WebView { get; set; }

        public void ExecuteScript(ScriptModel scriptModel)
        {
            _ = WebManager.InvokeAsync(scriptModel);
        }

        public string OnLockConnectedCallback { get; set; }

        public string OnLockDisconnectedCallback { get; set; }

        public string Location { get; private set; }

        public LocationType LocationType { get; private set; }

        public string ErrorLocation { get; private set; }

        /// <summary>
        /// The height of the page in the form; -1 (the default) for the height it takes.
        /// </summary>
        public double Height { get; private set; }
    }
}
