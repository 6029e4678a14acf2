/*
 * Generates a document from a template using the current message, Imdb and prefix, then opens the
 * bytes as temporary data. The file title is built from the template name and the local time. The
 * Manager comes in through the constructor. Failures are only logged, and Empty is returned in
 * every case, so this action never reports a validation result.
 */
using FieldForce.Core;
using FieldForce.Model;
using System;
using System.Threading.Tasks;

namespace FieldForce.Validation
{
    [Expose(typeof(ScriptAction))]
    public class PreviewDocument : ScriptAction
    {
        public PreviewDocument(Manager manager)
        {
            Manager = manager;
        }

        public override void Initialise()
        {
            Template = Definition.AttributeValue("Template");
            // DocumentFormat defaults to Docx. Its name, lowercased, also becomes the file
            // extension.
            DocumentFormat = Definition.AttributeValue<DocumentFormat>("DocumentFormat", FieldForce.Model.DocumentFormat.Docx);
            DocumentContext = Definition.AttributeValue("DocumentContext");
        }

        private Manager Manager { get; set; }
        private string Template { get; set; }
        private DocumentFormat DocumentFormat { get; set; }
        private string DocumentContext { get; set; }

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
        {
            try
            {
                // A new document id is generated before each generation.
                Manager.GenerateDocumentId();

                // Image builders are updated before generation begins.
                await MessageProcessorViewModel.UpdateImageBuildersAsync();
                byte[] data = await Manager.GenerateDocumentAsync(MessageProcessorViewModel.CurrentLocalisation, MessageProcessorViewModel.Message, Template, prefix, MessageProcessorViewModel.Message.ConfigurationPackage, imdb: imdb, documentFormat: DocumentFormat, documentContext: DocumentContext);
                // The template path is cut after its last '/' and then after its last '\'. The
                // local time follows as year-month-day and hour-minute-second with hyphens instead
                // of colons, then an extension such as ".docx".
                string title = $"{Template.LastSubstringAfter("/", StringComparison.Ordinal).LastSubstringAfter(@"\", StringComparison.Ordinal)} {DateTime.Now:yyyy-MM-dd HH-mm-ss}.{DocumentFormat.ToString().ToLower()}";
                await Manager.LaunchTempDataAsync(title, data);
            }
            catch (Exception ex)
            {
                // The error is not returned, so the calling script sees no failure.
                Manager.Log(ex,$"Failed to generate {Template} document");
            }
            return Empty;
        }
    }
}
