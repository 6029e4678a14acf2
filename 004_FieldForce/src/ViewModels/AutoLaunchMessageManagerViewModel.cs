using System.Collections.Generic;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.ViewModels
{
	/// <summary>
	/// The message manager that launches straight into a new job on the form of
	/// MessageManager.AutoLaunchConfiguration ("form=package"), again whenever it is shown; while the
	/// package is fetched it asks the user to wait.
	/// </summary>
	[Expose(IsSingleton = true)]
	public class AutoLaunchMessageManagerViewModel : ViewModelBase
	{
		public AutoLaunchMessageManagerViewModel(Manager manager)
			: base(manager)
		{
		}

		public override Task OnNavigatedToAsync(Dictionary<string, string> parameters)
		{
			return LaunchAsync();
		}

		/// <summary>
		/// Back from the package's pending screen, or from the job.
		/// </summary>
		public override void OnNavigatedBack()
		{
			_ = LaunchAsync();
		}

		async Task LaunchAsync()
		{
			var configuration = Manager.FetchConfigurationValue("MessageManager.AutoLaunchConfiguration");
			await Manager.LoadMessageProcessorAsync(new Dictionary<string, string>
			{
				{ "Action", "Create" },
				{ "Form", configuration.SubstringBefore("=") },
				{ "ConfigurationPackage", configuration.SubstringAfter("=") }
			});
		}
	}
}
