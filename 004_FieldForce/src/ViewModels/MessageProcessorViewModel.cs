using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Linq;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Validation;

namespace FieldForce.ViewModels
{
    /// <summary>
    /// The open job: the message shown by the message processor page.
    /// </summary>
    [Expose(IsSingleton = true)]
    public class MessageProcessorViewModel : ViewModelBase
    {
        Message _message;

        public MessageProcessorViewModel(Manager manager) : base(manager)
        {
        }

        public Message Message
        {
            get => _message;
            private set => SetProperty(ref _message, value);
        }

        public Localisation CurrentLocalisation => Manager.CurrentLocalisation;

        /// <summary>
        /// Runs the actions of the script element; the messages they return, none when it passed.
        /// </summary>
        public Task<string[]> ExecuteScriptAsync(XElement script, Imdb imdb, string prefix)
        {
            return new Script(this, script).ValidateAsync(imdb, prefix);
        }

        public Task<string[]> ExecuteScriptAsync(string scriptName, Imdb imdb, string prefix)
        {
            return FetchScript(scriptName).ValidateAsync(imdb, prefix);
        }

        /// <summary>
        /// The named script of the open form. Forms are loaded by the form engine, not built yet.
        /// </summary>
        public Script FetchScript(string name)
        {
            throw new NotSupportedException($"Script {name} needs the form engine");
        }

        /// <summary>
        /// Shows the controls for confirmation, then runs confirmAction. The confirmation page
        /// belongs to the form engine, not built yet.
        /// </summary>
        public Task NavigateConfirmationAsync(string title, Control[] controls, Func<Task> confirmAction)
        {
            throw new NotSupportedException($"Confirmation {title} needs the form engine");
        }

        /// <summary>
        /// Closes the page on show.
        /// </summary>
        public Task TryNavigateBackAsync()
        {
            return Manager.NavigateBackAsync();
        }

        /// <summary>
        /// The form of the open message, from its configuration package.
        /// </summary>
        public XElement Definition { get; private set; }

        /// <summary>
        /// The page on show; the form engine builds it from Definition.
        /// </summary>
        public Pages.MessageProcessorPage RootPage { get; private set; }

        /// <summary>
        /// Opens the message named by the "Id" parameter, or a new one on the "Form" of the
        /// "ConfigurationPackage" parameters, and loads its form.
        /// </summary>
        public override Task OnNavigatedToAsync(Dictionary<string, string> parameters)
        {
            if (parameters.TryGetValue("Id", out var id) && Guid.TryParse(id, out var messageId))
            {
                Message = Manager.LoadMessage(messageId);
            }
            else
            {
                var newId = Guid.NewGuid();
                Message = new Message
                {
                    Id = newId,
                    ThreadId = newId,
                    Form = parameters.TryGetValue("Form"),
                    ConfigurationPackage = parameters.TryGetValue("ConfigurationPackage"),
                    Owner = Manager.User?.Username,
                    Sender = Manager.User?.Username,
                    MessageSource = MessageSource.Local
                };
                Message.SetProperties();
            }
            Definition = Manager.LoadForm(Message.ConfigurationPackage, Message.Form, Message.Imdb[Manager.FetchConfigurationValue("ClientTemplateField") ?? string.Empty]);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Stores the open message.
        /// </summary>
        public Task SaveAsync(bool isComplete)
        {
            Manager.SaveMessage(Message);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Leaves the message for the list of messages.
        /// </summary>
        public Task CloseAsync()
        {
            return Manager.LoadMessageManagerAsync(false);
        }
    }
}
