/*
 * Opens a form by building a message processor from a template and navigating to it on the main
 * thread. The template is either an inline ItemTemplate or a form loaded by FormId from the
 * resolved configuration package. UseIterationImdb decides whether the form works on a new Imdb
 * created over the caller's store or on the caller's store itself. Failures are logged and
 * returned as one localised message.
 */
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Binding;
using System;
using System.Threading.Tasks;
using FieldForce.MessageProcessors;
using System.Xml.Linq;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class OpenForm : ScriptAction
    {
        public override void Initialise()
        {
            FormId = Definition.AttributeValue("FormId");
            ConfigurationPackage = Definition.AttributeValue("ConfigurationPackage");
            ItemTemplate = Definition.Element("ItemTemplate");
            Prefix = Definition.AttributeValue("Prefix");
            // The attribute's default is the manager's UseIterationImdb configuration value, which
            // itself defaults to true, so a value in the definition overrides the global setting.
            UseIterationImdb = Definition.AttributeValue("UseIterationImdb", MessageProcessorViewModel.Manager.FetchConfigurationValue("UseIterationImdb", true));
        }

        private XElement ItemTemplate { get; set; }
        private string FormId { get; set; }
        private string ConfigurationPackage { get; set; }
        private string Prefix { get; set; }
        private bool UseIterationImdb { get; set; }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            try
            {
                // The same flag is passed to NavigateFormAsync below, so the choice of store and
                // the navigation behaviour always match.
                Imdb iterationImdb = UseIterationImdb ? new Imdb(MessageProcessorViewModel, imdb, true) : imdb;
                string configurationPackage = MessageProcessorViewModel.Manager.ResolveConfigurationPackageVersion(ConfigurationPackage, MessageProcessorViewModel.Message.ConfigurationPackage);
                // An inline template wins. Without one, the form is loaded from the resolved
                // package using the value the caller's Imdb holds under the key named by the
                // ClientTemplateField configuration value.
                XElement itemTemplate = ItemTemplate ?? MessageProcessorViewModel.Manager.LoadForm(configurationPackage, FormId, imdb[MessageProcessorViewModel.Manager.FetchConfigurationValue("ClientTemplateField")]);
                // The form's bindings sit under the caller's prefix combined with this action's
                // own Prefix attribute.
                string fullPrefix = BindableBase.PrefixDataSource(prefix, Prefix);
                await MessageProcessorViewModel.Manager.BeginInvokeOnMainThreadAsync(async () =>
                {
                    MessageProcessor v = await MessageProcessor.LoadMessageProcessorAsync(MessageProcessorViewModel, itemTemplate, fullPrefix, MessageProcessorViewModel.Message.ConfigurationPackage, iterationImdb);
                    await MessageProcessorViewModel.NavigateFormAsync(v, UseIterationImdb);
                });
            }
            catch (Exception ex)
            {
                MessageProcessorViewModel.Manager.Log(ex,$"Failed to open form {FormId}");
                return [MessageProcessorViewModel.CurrentLocalisation.FetchValue("Messages.FailedToOpenItem")];
            }
            // An empty array tells Script.ValidateAsync that nothing failed.
            return [];
        }
    }
}
