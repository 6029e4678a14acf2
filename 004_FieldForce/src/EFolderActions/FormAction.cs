using System.Linq;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.EFolderActions
{
    /// <summary>
    /// Opens a form: the one inside the action's element, or the package's form FormId.
    /// </summary>
    [Expose(typeof(EFolderAction))]
    public class FormAction : EFolderAction
    {
        public override async Task ExecuteAsync()
        {
            var form = Definition.Elements().FirstOrDefault()
                ?? Manager.LoadForm(EFolderMessageProcessor.ConfigurationPackage, Definition.AttributeValue("FormId"), EFolderMessageProcessor.Imdb[Manager.FetchConfigurationValue("ClientTemplateField") ?? string.Empty]);
            await ShowAsync(form);
        }
    }
}
