// Stands in for 005's MessagingService (Firebase push messages): the console's push command hands
// a push message's data to the app as MessagingService.OnMessageReceived does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.ViewModels;
using Newtonsoft.Json;

namespace FieldForce.Host
{
	public static class Push
	{
		/// <summary>
		/// A push's data, as JSON or key=value words: Action ExecuteScript runs the script ScriptName (with Prefix,
		/// and the busy indicator when EnableBusyIndicator) on the job on show; any other action starts a sync.
		/// </summary>
		public static async Task ReceiveAsync(string text)
		{
			var manager = Container.Resolve<Manager>();
			try
			{
				var data = text.StartsWith("{")
					? JsonConvert.DeserializeObject<Dictionary<string, string>>(text)
					: text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(w => w.Split('=', 2)).ToDictionary(w => w[0], w => w.Length > 1 ? w[1] : "");
				if (data.TryGetValue("Action") == "ExecuteScript")
				{
					// Dropped unless a job is on show.
					if (manager.FetchCurrentViewModel() is MessageProcessorViewModel viewModel)
					{
						var imdb = viewModel.FetchCurrentMessageProcessor()?.Imdb ?? viewModel.Message.Imdb;
						using (data.TryGetValue("EnableBusyIndicator", false) ? manager.BeginBusy(false) : null)
						{
							await viewModel.ExecuteScriptAsync(data.TryGetValue("ScriptName"), imdb, data.TryGetValue("Prefix"));
						}
					}
				}
				else
				{
					manager.TriggerSync();
				}
			}
			catch (Exception e)
			{
				manager.Log(e);
			}
		}
	}
}
