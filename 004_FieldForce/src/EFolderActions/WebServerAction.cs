using System.Threading.Tasks;
using System.Xml.Linq;
using FieldForce.Core;

namespace FieldForce.EFolderActions
{
    /// <summary>
    /// Shows a web page in the e-folder: the WebServerMessageProcessor of the action's WebServer
    /// element, or of the action's own Location, LocationType and ErrorLocation when it has none.
    /// </summary>
    [Expose(typeof(EFolderAction))]
    public class WebServerAction : EFolderAction
    {
        public override Task ExecuteAsync()
        {
            return ShowAsync(Definition.Element("WebServer") ?? new XElement("WebServer", Definition.Attributes()));
        }
    }
}
