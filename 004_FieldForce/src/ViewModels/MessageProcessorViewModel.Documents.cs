using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml.Linq;
using FieldForce.Core;
using FieldForce.Model;
using FieldForce.Validation;

namespace FieldForce.ViewModels
{
    public partial class MessageProcessorViewModel
    {
        #region Documents

        /// <summary>
        /// The documents the job's page offers to preview: the form's
        /// PreviewDocumentTemplates/DocumentTemplate elements, labelled in the current language.
        /// </summary>
        public DocumentTemplate[] PreviewDocumentTemplates => Definition?.Element("PreviewDocumentTemplates")?.Elements("DocumentTemplate")
            .Select(e => new DocumentTemplate(e, false))
            .Select(t =>
            {
                t.Label = CurrentLocalisation?.FetchValue(t.LocalisationId, t.Label) ?? t.Label;
                return t;
            })
            .ToArray() ?? new DocumentTemplate[0];

        public ICommand GeneratePreviewDocumentCommand => _generatePreviewDocumentCommand ?? (_generatePreviewDocumentCommand = new DebounceRelayCommand<DocumentTemplate>(GeneratePreviewDocumentAsync));
        ICommand _generatePreviewDocumentCommand;

        /// <summary>
        /// Runs the PreviewDocument action on the template picked: the document is made from the
        /// job's values and opened.
        /// </summary>
        Task GeneratePreviewDocumentAsync(DocumentTemplate template)
        {
            var action = ScriptAction.LoadScriptAction(this, new XElement("PreviewDocument",
                new XAttribute("Template", template.Template),
                new XAttribute("DocumentFormat", template.DocumentFormat),
                template.DocumentContext == null ? null : new XAttribute("DocumentContext", template.DocumentContext)));
            return action.ExecuteAsync(Message.Imdb, string.Empty);
        }

        #endregion
    }
}
