using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Documentation;
using Documentation.Xamarin.Implementation;
using FieldForce.Model;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Documents

		/// <summary>
		/// The id of the document being made (GenerateDocumentId); its templates read it as the
		/// merge field DocumentId.
		/// </summary>
		public Guid DocumentId { get; private set; }

		/// <summary>
		/// Starts a new document: the next one generated has an id of its own.
		/// </summary>
		public void GenerateDocumentId()
		{
			DocumentId = Guid.NewGuid();
		}

		/// <summary>
		/// Merges the Word template of the package with the job's values under prefix (imdb, the
		/// message's own by default) and its files, in the document context, as Docx or Pdf. The
		/// template names a report definition, {template}.xml (Master, or the Client of the job's
		/// ClientTemplateField value: Template and Snippet templates), or, without one, the
		/// template itself; each template is the package's {Template}.docx. The document's text is the
		/// template's and the job's: localisation is not read.
		/// </summary>
		public async Task<byte[]> GenerateDocumentAsync(Localisation localisation, Message message, string template, string prefix, string configurationPackage, Imdb imdb = null, DocumentFormat documentFormat = DocumentFormat.Docx, string documentContext = null)
		{
			DocumentGeneratorInitialiser.Initialise();
			imdb = imdb ?? message.Imdb;
			var definition = LoadConfigurationXElement(configurationPackage, template + ".xml");
			var report = definition?.Element("Master") == null
				? null
				: new ReportDefinition(definition).GetConfigurationById(message.Imdb[FetchConfigurationValue("ClientTemplateField") ?? string.Empty]);

			var generator = new DocumentGenerator();
			generator.Load(LoadDocumentTemplate(configurationPackage, report?.Template ?? template));
			foreach (var snippet in report?.Snippets ?? new Snippet[0])
			{
				generator.LoadSnippet(LoadDocumentTemplate(configurationPackage, snippet.Template));
			}

			await generator.MergeDocumentAsync(
				key => imdb[key] ?? (key == nameof(DocumentId) ? DocumentId.ToString() : string.Empty),
				key => Task.FromResult(FetchDocumentData(message, configurationPackage, imdb, key)),
				prefix ?? string.Empty,
				documentContext ?? string.Empty);
			Log($"Generated {template} ({documentFormat}) for message {message.Id}");
			return documentFormat == DocumentFormat.Pdf ? generator.SaveToPdf() : generator.Save();
		}

		byte[] LoadDocumentTemplate(string configurationPackage, string template)
		{
			return LoadConfigurationData(configurationPackage, template + ".docx") ?? throw new FileNotFoundException($"The package has no document template {template}");
		}

		/// <summary>
		/// The data of a picture of the document: "File:{path}" a file of the job, "Config:{path}" a
		/// file of the package, any other key the job's file its value names (as photos keep
		/// theirs) or the picture its value holds as base64 text; null when the value is empty.
		/// </summary>
		byte[] FetchDocumentData(Message message, string configurationPackage, Imdb imdb, string key)
		{
			if (key.StartsWith("File:", StringComparison.Ordinal))
			{
				return LoadMessageData(message, key.Substring("File:".Length));
			}
			if (key.StartsWith("Config:", StringComparison.Ordinal))
			{
				return LoadConfigurationData(configurationPackage, key.Substring("Config:".Length));
			}
			var value = imdb[key];
			if (string.IsNullOrEmpty(value))
			{
				return null;
			}
			return MessageFileExists(message, value) ? LoadMessageData(message, value) : Convert.FromBase64String(value);
		}

		#endregion
	}
}
