using System.Threading.Tasks;
using FieldForce.Managers;
using FieldForce.Model.Web;
using FieldForce.ViewModels;

namespace FieldForce.MessageProcessors
{
    /// <summary>
    /// A web page as the job's page: its definition is a WebServer element with Location (a file
    /// of the app's storage by default, or a web address with LocationType="WebUri") and
    /// ErrorLocation. The page's calls go through its WebManager to the web actions.
    /// </summary>
    public class WebServerMessageProcessor : MessageProcessor, IWebViewModel
    {
        public WebServerMessageProcessor(MessageProcessorViewModel messageProcessorViewModel)
            : base(messageProcessorViewModel)
        {
        }

        public string Location { get; private set; }

        public LocationType LocationType { get; private set; }

        public string ErrorLocation { get; private set; }

        public WebManager WebManager { get; private set; }

        protected override Task InitialiseAsync(bool suppressSpacer)
        {
            Location = Definition.AttributeValue("Location");
            LocationType = Definition.AttributeValue("LocationType", LocationType.FileName);
            ErrorLocation = Definition.AttributeValue("ErrorLocation");
            WebManager = new WebManager(Manager, this);
            return Task.CompletedTask;
        }

        public IWebView WebView { get; set; }

        public void ExecuteScript(ScriptModel scriptModel)
        {
            _ = WebManager.InvokeAsync(scriptModel);
        }

        public string OnLockConnectedCallback { get; set; }

        public string OnLockDisconnectedCallback { get; set; }
    }
}
