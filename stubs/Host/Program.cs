// Stands in for MainActivity (005_FieldForceDroid/src/MainActivity.cs): registers the host's
// device stand-ins, sets up Xamarin.Forms, starts the app and feeds it the console's lines. The
// first argument, the FormsService server's address, is the app's server setting; then a
// taaptrak:// link the app is opened with, or launch extras as key=value words.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using FieldForce.Core;
using FieldForce.Helpers;
using Xamarin.Forms;

namespace FieldForce.Host
{
	static class Program
	{
		static void Main(string[] args)
		{
			Container.LoadAssemblies(typeof(Program).Assembly);
			foreach (var arg in args.Skip(1).Where(a => a.StartsWith("taaptrak://")))
				ProcessUri(new Uri(arg));
			var extras = args.Skip(1).Where(a => a.Contains('=') && !a.Contains("://")).Select(a => a.Split('=', 2)).ToDictionary(a => a[0], a => a[1]);
			if (extras.Count > 0)
				IntentArgs.Instance = new IntentArgs { Imdb = extras };
			HostPlatform.Init();
			Screen.Out = Console.Out;
			HostPlatform.Post(() => new App(args.Length > 0 ? args[0] : null).SendStart());
			new Thread(ReadLines) { IsBackground = true }.Start();
			HostPlatform.RunUntil(() => HostPlatform.Quitting);
			Screen.Refresh();
			// As MainActivity.OnDestroy does when the app finishes.
			Container.Resolve<Manager>().StopKeepAlive();
			Container.Resolve<Manager>().ShutdownGps();
		}

		/// <summary>
		/// A link as MainActivity.ProcessUriIntent takes it: taaptrak://setsplashdelay/N, or taaptrak://{action}/{id}?{values}.
		/// </summary>
		static void ProcessUri(Uri uri)
		{
			var segment = uri.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
			if (uri.Host.ToLower() == "setsplashdelay")
			{
				Container.Resolve<Manager>().SetSplashDelay(int.TryParse(segment, out var delay) ? delay : 3);
				return;
			}
			Guid.TryParse(segment, out var id);
			ProtocolArgs.Instance = new ProtocolArgs
			{
				Action = uri.Host.ToLower(),
				Id = id,
				Imdb = uri.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2))
					.ToDictionary(p => Uri.UnescapeDataString(p[0]), p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : "")
			};
		}

		/// <summary>
		/// Hands each line to the main thread and waits for it to run; "wait TEXT" waits up to a minute for the screen to show TEXT. The end of the input quits.
		/// </summary>
		static void ReadLines()
		{
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (Console.IsInputRedirected)
					Console.WriteLine("> " + line);
				if (line.StartsWith("wait "))
				{
					var watch = Stopwatch.StartNew();
					while (!Device.InvokeOnMainThreadAsync(() => Screen.Text.Contains(line.Substring(5))).Result && watch.Elapsed.TotalMinutes < 1)
						Thread.Sleep(100);
					if (watch.Elapsed.TotalMinutes >= 1)
						Console.WriteLine($"(not shown: {line.Substring(5)})");
				}
				else
					Device.InvokeOnMainThreadAsync(() => Screen.Execute(line)).Wait();
			}
			HostPlatform.Post(() => HostPlatform.Quitting = true);
		}
	}
}
