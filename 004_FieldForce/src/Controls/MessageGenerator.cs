/*
 * Builds a message from a configured template and configuration package when its command runs,
 * then shows a localised success or failure alert. Initialise reads the label, icon, template id,
 * package and local-only flag from the control definition. GenerateAsync merges the template id
 * and package with Prefix and passes them to the manager. Any exception is logged and ends in the
 * failure alert rather than propagating.
 */
using FieldForce.Core;
using FieldForce.Managers;
using FieldForce.Model;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace FieldForce.Controls
{
    [Expose(typeof(Control))]
    public class MessageGenerator : Control
    {
        public MessageGenerator(Manager manager) : base(manager) 
        {
            GenerateCommand = new DebounceRelayCommand(GenerateAsync);
        }

        protected override void Initialise()
        {
            CreateLocalisationBinding(() => Label, Definition.AttributeValue("LocalisationId"), Definition.AttributeValue("Label"));
            Icon = Definition.AttributeValue("Icon");
            TemplateId = Definition.AttributeValue("TemplateId");
            // An empty or missing ConfigurationPackage attribute falls back to Version, so
            // ConfigurationPackage="" with Version="2" yields "2".
            ConfigurationPackage = Definition.AttributeValue("ConfigurationPackage").IfNullOrEmpty(Definition.AttributeValue("Version"));
            IsLocalOnly = Definition.AttributeValue("IsLocalOnly", false);
        }

        private string _label;
        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                SetProperty(ref _label, value);
            }
        }

        public string Icon { get; set; }

        private string TemplateId { get; set; }
        private string ConfigurationPackage { get; set; }
        private bool IsLocalOnly { get; set; }

        public ICommand GenerateCommand { get; }

        private async Task GenerateAsync()
        {
            try
            {
                String template = Imdb.Merge(Prefix, TemplateId);
                // When the merged package comes back null or empty, the message processor's own
                // ConfigurationPackage is used instead.
                String version = Imdb.Merge(Prefix, ConfigurationPackage).IfNullOrEmpty(MessageProcessor.ConfigurationPackage);
                Manager.GenerateFromTemplate(template, version, IsLocalOnly);
                // The success alert is reached only if GenerateFromTemplate returned without
                // throwing.
                await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.MessageCreatedSuccessfully");
            }
            catch (Exception e) 
            {
                // The log records the raw attribute values, not the merged template and version.
                Manager.Log(e, $"Failed to generate message using template {TemplateId} and version {ConfigurationPackage}");
                await Manager.DisplayLocalisedAlertAsync(MessageProcessor.MessageProcessorViewModel.CurrentLocalisation, "Messages.FailedToGenerateMessage");
            }
            
        }
    }

}
