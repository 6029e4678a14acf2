// Stands in for Xamarin.Essentials.MainThread: the main thread is the one the host's
// Xamarin.Forms Device runs.
using System;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
	public static class MainThread
	{
		public static bool IsMainThread => !Device.IsInvokeRequired;

		public static void BeginInvokeOnMainThread(Action action) => Device.BeginInvokeOnMainThread(action);
	}
}
