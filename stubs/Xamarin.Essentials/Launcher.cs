// Stands in for Xamarin.Essentials.Launcher: prints the address and hands it to xdg-open when
// this machine has it, as Android hands it to the app that opens it.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public static class Launcher
	{
		public static Task OpenAsync(string uri)
		{
			var address = new Uri(uri).AbsoluteUri;
			Console.WriteLine($"Launcher: {address}");
			try
			{
				Process.Start(new ProcessStartInfo("xdg-open", address) { UseShellExecute = false })?.Dispose();
			}
			catch (Win32Exception)
			{
				// No xdg-open here: the printed address is all there is.
			}
			return Task.CompletedTask;
		}
	}
}
