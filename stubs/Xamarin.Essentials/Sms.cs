// Stands in for Xamarin.Essentials.Sms: this machine sends no texts, so each message is printed
// and added to sms.txt in the app's folder, as Android hands it to the messaging app.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public static class Sms
	{
		public static Task ComposeAsync(SmsMessage message)
		{
			var line = $"SMS to {string.Join(";", message.Recipients)}: {message.Body}";
			Console.WriteLine(line);
			File.AppendAllText(Path.Combine(FileSystem.AppDataDirectory, "sms.txt"), line + Environment.NewLine);
			return Task.CompletedTask;
		}
	}

	public class SmsMessage
	{
		public SmsMessage(string body, string recipient)
		{
			Body = body;
			Recipients = new System.Collections.Generic.List<string> { recipient };
		}

		public string Body { get; set; }

		public System.Collections.Generic.List<string> Recipients { get; set; }
	}
}
