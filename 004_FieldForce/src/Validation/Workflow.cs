/*
 * Runs a workflow, identified by Id, through the injected Manager. Its configuration package is
 * resolved from the ConfigurationPackage attribute and the current message's package. Parameter
 * values are merged against the data store when the action runs. If the workflow fails, this
 * returns either the merged FailureMessage or the workflow's own errors. If it succeeds and Type
 * is DataSet, each result entry is written into the data store under ResultPrefix, optionally
 * clearing the old keys first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using FieldForce.Binding;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Validation
{
	[Expose(typeof(ScriptAction))]
	public class Workflow : ScriptAction
	{
        public Workflow(Manager manager)
        {
            Manager = manager;
        }

        Manager Manager { get;  }

		string Id { get; set; }
		string ResultPrefix { get; set; }
        bool ResetResultPrefix { get; set; }
		string ConfigurationPackage { get; set; }
		WorkflowType Type { get; set; }
		string FailureMessage { get; set; }
		Dictionary<string, string> Parameters { get; set; }

		public override void Initialise()
		{
			Id = Definition.AttributeValue("Id");
			ResultPrefix = Definition.AttributeValue("ResultPrefix");
            ResetResultPrefix = Definition.AttributeValue("ResetResultPrefix", false);
			ConfigurationPackage = Definition.AttributeValue("ConfigurationPackage");
			Type = Definition.AttributeValue("Type", WorkflowType.DataSet);
			FailureMessage = Definition.AttributeValue("FailureMessage");
			// Without a Parameters element, this is empty. Two parameters with the same Id make
			// ToDictionary throw.
			Parameters = Definition.Element("Parameters")?.Elements("Parameter").ToDictionary(p => p.AttributeValue("Id"), p => p.AttributeValue("Value")) ?? new Dictionary<string, string>();
		}

        public override async Task<string[]> ExecuteAsync(Imdb imdb, string prefix)
		{
			var configurationPackage = Manager.ResolveConfigurationPackageVersion(ConfigurationPackage, MessageProcessorViewModel.Message.ConfigurationPackage);

			// Values are merged per call, so each run uses the data store's current contents
			// rather than those seen at load time.
			var parameters = Parameters.ToDictionary(p => p.Key, p => imdb.Merge(prefix, p.Value));

			var workflowResult = await Manager.ExecuteWorkflowAsync(configurationPackage, Id, MessageProcessorViewModel, imdb, prefix, parameters);

			if (!workflowResult.Success)
				return FailureMessage.HasContent() ? new[] { imdb.Merge(prefix, FailureMessage) } : workflowResult.Errors;

            var resultPrefix = BindableBase.PrefixDataSource(prefix, ResultPrefix);

			// Other workflow types write no result data, even on success.
			if (Type == WorkflowType.DataSet)
			{
                // Clearing the prefix first stops keys from an earlier run lingering when the new
                // result has fewer entries.
                if (ResetResultPrefix)
                {
                    foreach (var key in imdb.GetKeys(resultPrefix))
                    {
						imdb.Remove(key);
                    }
                }

				foreach (var item in workflowResult.ResultData)
				{
					// For example, ResultPrefix "Res" and result key "Total" store the value under
					// the prefixed "Res" path extended with "Total". A null value stays null.
					imdb[BindableBase.PrefixDataSource(resultPrefix, item.Key)] = item.Value?.ToString();
				}
			}

			return Empty;            
		}
	}
}
