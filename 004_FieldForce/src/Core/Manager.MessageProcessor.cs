using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Message Processor

		/// <summary>
		/// Opens a job ("Action" Open, "Id") or a form ("Action" Create or Settings, "Form",
		/// "ConfigurationPackage"). While the job's package is not on this device, shows that it is
		/// awaited and fetches it. A job this device does not hold is not opened: it throws.
		/// </summary>
		public async Task LoadMessageProcessorAsync(Dictionary<string, string> parameters)
		{
			var message = Guid.TryParse(parameters.TryGetValue("Id"), out var id) ? LoadMessage(id) : null;
			if (parameters.ContainsKey("Id") && message == null)
				throw new InvalidOperationException($"There is no job {parameters["Id"]}");
			var package = parameters.TryGetValue("ConfigurationPackage") ?? message?.ConfigurationPackage;
			if (package != null && ResolveConfigurationPackageVersion(package) == null)
			{
				DownloadConfigurationPackage(package);
				await NavigateAsync(new Views.PendingConfigurationPackage(), new Dictionary<string, string> { { "ConfigurationPackage", package } });
				return;
			}
			await NavigateAsync(new Views.MessageProcessor(), parameters);
		}

		#endregion
	}
}
