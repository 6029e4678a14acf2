using System.Linq;
using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.MessageProcessors;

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
            var viewModel = EFolderMessageProcessor.MessageProcessorViewModel;
            var form = Definition.Elements().FirstOrDefault()
                ?? Manager.LoadForm(EFolderMessageProcessor.ConfigurationPackage, Definition.AttributeValue("FormId"), EFolderMessageProcessor.Imdb[Manager.FetchConfigurationValue("ClientTemplateField") ?? string.Empty]);
            var processor = await MessageProcessor.LoadMessageProcessorAsync(viewModel, form, EFolderMessageProcessor.Prefix, EFolderMessageProcessor.ConfigurationPackage, EFolderMessageProcessor.Imdb);
            await Manager.BeginInvokeOnMainThreadAsync(() => EFolderMessageProcessor.Show(this, processor));
        }
    }
}
