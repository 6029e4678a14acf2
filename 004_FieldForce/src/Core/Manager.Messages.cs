using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FieldForce.Model;
using FieldForce.Model.Transfers;
using FieldForce.ViewModels;
using Message = FieldForce.Model.Message;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Messages

		/// <summary>
		/// The jobs on this device, from Message\{id}\Data.json.
		/// </summary>
		public ObservableCollection<Message> Messages { get; } = new ObservableCollection<Message>();

		void InitialiseMessages()
		{
			Messages.Clear();
			foreach (var message in ListFolders("Message").Select(folder => Read<Message>($@"Message\{folder}\Data.json")).Where(m => m != null))
			{
				Messages.Add(message);
			}
		}

		/// <summary>
		/// The stored message, or null when there is none.
		/// </summary>
		public Message LoadMessage(Guid id)
		{
			return Read<Message>($@"Message\{id}\Data.json");
		}

		public void SaveMessage(Message message)
		{
			Write($@"Message\{message.Id}\Data.json", message);
			lock (Messages)
			{
				var index = Messages.IndexOf(Messages.FirstOrDefault(m => m.Id == message.Id));
				if (index < 0)
				{
					Messages.Add(message);
				}
				else
				{
					Messages[index] = message;
				}
			}
		}

		public void DeleteMessage(Guid id)
		{
			ClearFolder($@"Message\{id}");
			lock (Messages)
			{
				foreach (var message in Messages.Where(m => m.Id == id).ToArray())
				{
					Messages.Remove(message);
				}
			}
		}

		/// <summary>
		/// The job is done with: it goes from the device, and one that came from the server is
		/// deleted there on the next sync.
		/// </summary>
		public void CloseMessage(Message message)
		{
			if (message.MessageSource == MessageSource.Message)
			{
				SendMessageDeletion(message.Id, false);
			}
			DeleteMessage(message.Id);
			TriggerSync();
		}

		/// <summary>
		/// Records that the message is done with, so the next sync deletes it on the server.
		/// </summary>
		void SendMessageDeletion(Guid messageId, bool isSystem)
		{
			Write($@"Complete\{DateTime.UtcNow.Ticks}-{messageId}-Complete.json", new MessageProcessed { Id = messageId, IsSystem = isSystem });
		}

		/// <summary>
		/// Merges a system message's values into its job without closing it: into the stored copy,
		/// and into the open copy when the job is on show.
		/// </summary>
		async Task ProcessSystemMessageMergeAsync(FormsService.Rest.Model.Message systemMessage)
		{
			Log($"Merging System Message {systemMessage.Id} into message {systemMessage.ThreadId}");
			var message = LoadMessage(systemMessage.ThreadId);
			if (message == null)
			{
				Log("Message can not be found, SystemMessage discarded");
				return;
			}
			var open = (FetchCurrentViewModel() as MessageProcessorViewModel)?.Message;
			foreach (var entry in systemMessage.Imdb)
			{
				message.Imdb[entry.Key] = entry.Value;
				if (open?.Id == message.Id)
				{
					await BeginInvokeOnMainThreadAsync(() => open.Imdb[entry.Key] = entry.Value);
				}
			}
			SaveMessage(message);
		}

		/// <summary>
		/// Keeps the message's form and values (not its own fields) as the template named after
		/// its form, in Templates\{form}.json.
		/// </summary>
		public void SaveTemplate(Message message)
		{
			var template = new Message { Form = message.Form, Imdb = new Imdb(message.Imdb.Where(v => !v.Key.StartsWith("Message.")).ToDictionary(v => v.Key, v => v.Value)) };
			Write($@"Templates\{message.Form}.json", template);
		}

		/// <summary>
		/// Makes a new job on this device on the form template of the package, with the values
		/// kept for that template when there are any.
		/// </summary>
		public void GenerateFromTemplate(string template, string version, bool isLocalOnly)
		{
			var id = Guid.NewGuid();
			var message = new Message
			{
				Id = id,
				ThreadId = id,
				Form = template,
				ConfigurationPackage = ResolveConfigurationPackageVersion(version, version),
				Owner = User?.Username,
				Sender = User?.Username,
				MessageSource = MessageSource.Local,
				IsLocalOnly = isLocalOnly,
				Imdb = Read<Message>($@"Templates\{template}.json")?.Imdb ?? new Imdb()
			};
			message.SetProperties();
			SaveMessage(message);
		}

		/// <summary>
		/// A new message on form in job's thread and configuration package, from the user to owner
		/// (job's sender when owner is empty).
		/// </summary>
		public Message CreateReply(Message job, string form, string owner = null)
		{
			return new Message
			{
				Id = Guid.NewGuid(),
				ThreadId = job.ThreadId,
				Form = form,
				ConfigurationPackage = job.ConfigurationPackage,
				Owner = owner.IfNullOrEmpty(job.Sender),
				Sender = User?.Username
			};
		}

		/// <summary>
		/// Keeps the download in Downloads\ until its files are fetched.
		/// </summary>
		void QueueDownload(Download download)
		{
			Write($@"Downloads\{download.Ticks}-{download.Id}.json", download);
		}

		/// <summary>
		/// True while an upload waits in Uploads\; receiving then would overwrite what it sends.
		/// </summary>
		bool PendingBlockingUploads => ListFolders("Uploads").Any();

		/// <summary>
		/// Shows the list of messages (or, when MessageManager.AutoLaunchConfiguration names a form,
		/// launches a new job on it; when MessageManager.ConfigurationPackageId names a package, its
		/// web page is the message manager), then syncs when triggerSync is set.
		/// </summary>
		public async Task LoadMessageManagerAsync(bool triggerSync)
		{
			await LoadRootAsync(FetchConfigurationValue("MessageManager.AutoLaunchConfiguration").HasContent() ? new Views.AutoLaunchMessageManager()
				: FetchConfigurationValue("MessageManager.ConfigurationPackageId").HasContent() ? new Views.MessageManagerWeb() : (Xamarin.Forms.Page)new Views.MessageManager());
			if (triggerSync)
			{
				TriggerSync();
			}
		}

		#endregion
	}
}
