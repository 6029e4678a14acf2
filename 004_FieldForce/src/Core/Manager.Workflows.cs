using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using BrivaNix;
using BrivaNix.Blockly;
using BrivaNix.CoreBlocks.Utils;
using BrivaNix.StartBlocks;
using FieldForce.Model;
using FieldForce.ViewModels;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Workflows

		static readonly IBlockFactory[] BlockFactories = { new StartBlockFactory(), BlocklyFactories.GetCoreBlocksFactory() };

		/// <summary>
		/// Runs the Blockly workflow Workflows\{id}.xml of the package on the job's values under
		/// prefix (named without it), with the parameters; the result holds what the workflow
		/// returned, or its errors (also when the workflow is missing or does not parse).
		/// </summary>
		public async Task<WorkflowResult> ExecuteWorkflowAsync(string configurationPackage, string id, MessageProcessorViewModel messageProcessorViewModel, Imdb imdb, string prefix, Dictionary<string, string> parameters)
		{
			foreach (var factory in BlockFactories)
			{
				BlockFactoryContainer.Register(factory);
			}
			prefix = prefix ?? string.Empty;
			var values = imdb.GetKeys(prefix).ToDictionary(k => k.Substring(prefix.Length), k => imdb[k]);
			var state = new ExecutionState(parameters.ToDictionary(p => p.Key, p => (object)p.Value), new IMDBContainer(values));
			WorkflowResult result;
			try
			{
				var data = LoadConfigurationData(configurationPackage, $@"Workflows\{id}.xml") ?? throw new FileNotFoundException($"The package has no workflow {id}");
				using (var stream = new MemoryStream(data))
				{
					result = await BrivaNixEngine.ExecuteAsync(BlocklyWorkflowParser.ParseWorkflowXml(XDocument.Load(stream)), state);
				}
			}
			catch (System.Exception ex)
			{
				// A workflow that is missing or does not parse fails as one that breaks does.
				state.Errors.Add(ex.Message);
				result = new WorkflowResult(state);
			}
			Log($"Workflow {id}: {(result.Success ? "done" : string.Join("; ", result.Errors))}");
			return result;
		}

		#endregion
	}
}
