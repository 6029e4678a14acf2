using System.Threading.Tasks;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.MessageProcessors;

namespace FieldForce.EFolderActions
{
    /// <summary>
    /// Shows a web page in the e-folder: the WebServerMessageProcessor of the action's WebServer
    /// element, or of the action's own Location, LocationType and ErrorLocation when it has none.
    /// </summary>
    [Expose(typeof(EFolderAction))]
    public class WebServerAction : EFolderAction
    {
        public override async Task ExecuteAsync()
        {
            var definition = Definition.Element("WebServer") ?? new XElement("WebServer", Definition.Attributes());
            var processor = await MessageProcessor.LoadMessageProcessorAsync(EFolderMessageProcessor.MessageProcessorViewModel, definition, EFolderMessageProcessor.Prefix, EFolderMessageProcessor.ConfigurationPackage, EFolderMessageProcessor.Imdb);
            await Manager.BeginInvokeOnMainThreadAsync(() => EFolderMessageProcessor.Show(this, processor));
        }
    }
}
