/*
 * Loads a form into a message processor on the main thread and shows it in a popup of configured
 * width and height. The template comes from the inline ItemTemplate or from FormId in the resolved
 * package, as in opening a full form. Unlike that path, the popup always works on the caller's
 * Imdb directly. Failures are logged and returned as one localised message.
 */
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.MessageProcessors;
using System;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class OpenPopup : ScriptAction
    {
        public override void Initialise()
        {
            FormId = Definition.AttributeValue("FormId");
            ConfigurationPackage = Definition.AttributeValue("ConfigurationPackage");
            ItemTemplate = Definition.Element("ItemTemplate");
            Prefix = Definition.AttributeValue("Prefix");
            // Width defaults to 300 and Height to 100 when the attributes are absent.
            Width = Definition.AttributeValue("Width", 300);
            Height = Definition.AttributeValue("Height", 100);
        }

        private XElement ItemTemplate { get; set; }
        private string FormId { get; set; }
        private string ConfigurationPackage { get; set; }
        private string Prefix { get; set; }
        private int Width { get; set; }
        private int Height { get; set; }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            try
            {
                // An explicit ConfigurationPackage attribute is resolved against the message's own
                // package. The result is used only to load the form by FormId.
                string configurationPackage = MessageProcessorViewModel.Manager.ResolveConfigurationPackageVersion(ConfigurationPackage, MessageProcessorViewModel.Message.ConfigurationPackage);
                // The template lookup matches OpenForm: an inline template first, otherwise FormId
                // plus the value the caller's Imdb holds under the ClientTemplateField key.
                XElement itemTemplate = ItemTemplate ?? MessageProcessorViewModel.Manager.LoadForm(configurationPackage, FormId, imdb[MessageProcessorViewModel.Manager.FetchConfigurationValue("ClientTemplateField")]);
                string fullPrefix = BindableBase.PrefixDataSource(prefix, Prefix);
                await MessageProcessorViewModel.Manager.BeginInvokeOnMainThreadAsync(async () =>
                {
                    // No child Imdb is created, so the popup's processor receives the caller's
                    // store itself. The extra true argument is passed only on this popup path.
                    MessageProcessor v = await MessageProcessor.LoadMessageProcessorAsync(MessageProcessorViewModel, itemTemplate, fullPrefix, MessageProcessorViewModel.Message.ConfigurationPackage, imdb, true);
                    await MessageProcessorViewModel.Manager.DisplayPopupAsync(v, Width, Height);
                });
            }
            catch (Exception ex)
            {
                // FormId is logged even when an inline template was used.
                MessageProcessorViewModel.Manager.Log(ex,$"Failed to open form {FormId}");
                return [MessageProcessorViewModel.CurrentLocalisation.FetchValue("Messages.FailedToOpenItem")];
            }
            return [];
        }
    }
}
