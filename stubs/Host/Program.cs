// Stands in for MainActivity (005_FieldForceDroid/src/MainActivity.cs): registers the host's
// device stand-ins, sets up Xamarin.Forms, starts the app and feeds it the console's lines. Its
// one argument, the FormsService server's address, is the app's server setting.
using System;
using System.Diagnostics;
using System.Threading;
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Host
{
	static class Program
	{
		static void Main(string[] args)
		{
			Container.LoadAssemblies(typeof(Program).Assembly);
			HostPlatform.Init();
			Screen.Out = Console.Out;
			HostPlatform.Post(() => new App(args.Length > 0 ? args[0] : null).SendStart());
			new Thread(ReadLines) { IsBackground = true }.Start();
			HostPlatform.RunUntil(() => HostPlatform.Quitting);
			Screen.Refresh();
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
