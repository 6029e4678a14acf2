// Stands in for Xamarin.Forms' Android platform (Forms.Init and AndroidPlatformServices): the
// services Xamarin.Forms needs, with a main thread that runs posted work one item at a time.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FieldForce.Host
{
	/// <summary>
	/// Sets up Xamarin.Forms on this machine. Work posted to the main thread runs while <see cref="RunUntil"/> pumps.
	/// </summary>
	public static class HostPlatform
	{
		static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		static readonly SynchronizationContext context = new MainContext();
		static Thread mainThread;

		public static bool Quitting { get; set; }

		public static void Init()
		{
			mainThread = Thread.CurrentThread;
			Device.PlatformServices = new Services();
			Device.Info = new Info();
			Device.SetIdiom(TargetIdiom.Phone);
			DependencyService.Register<ISystemResourcesProvider, SystemResources>();
			Registrar.RegisterAll(new[] { typeof(ExportFontAttribute) });
			Screen.Subscribe();
		}

		public static void Post(Action action) => queue.Add(action);

		/// <summary>
		/// Runs posted work on the calling thread until <paramref name="done"/> is true or the time is up; shows the screen whenever the queue is empty.
		/// </summary>
		public static bool RunUntil(Func<bool> done, int timeoutMs = Timeout.Infinite)
		{
			var previous = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(context);
			mainThread = Thread.CurrentThread;
			var watch = Stopwatch.StartNew();
			try
			{
				while (!done())
				{
					var left = timeoutMs < 0 ? 100 : Math.Min(100, timeoutMs - watch.ElapsedMilliseconds);
					if (left <= 0)
						return false;
					if (queue.TryTake(out var action, (int)left))
						action();
					if (queue.Count == 0)
						Screen.Refresh();
				}
				return true;
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(previous);
			}
		}

		class MainContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));

			public override void Send(SendOrPostCallback d, object state)
			{
				if (Thread.CurrentThread == mainThread)
					d(state);
				else
					Device.InvokeOnMainThreadAsync(() => d(state)).Wait();
			}

			public override SynchronizationContext CreateCopy() => this;
		}

		class Services : IPlatformServices
		{
			readonly HttpClient client = new HttpClient();

			public bool IsInvokeRequired => Thread.CurrentThread != mainThread;

			public OSAppTheme RequestedTheme => OSAppTheme.Light;

			public string RuntimePlatform => "Host";

			public void BeginInvokeOnMainThread(Action action) => Post(action);

			public Ticker CreateTicker() => new InstantTicker();

			public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

			public string GetHash(string input) => GetMD5Hash(input);

			public string GetMD5Hash(string input)
			{
				using (var md5 = MD5.Create())
					return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
			}

			public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
			{
				switch (size)
				{
					case NamedSize.Micro: return 10;
					case NamedSize.Small: return 14;
					case NamedSize.Medium: return useOldSizes ? 14 : 17;
					case NamedSize.Large: return useOldSizes ? 18 : 22;
					case NamedSize.Body: return 16;
					case NamedSize.Caption: return 12;
					case NamedSize.Header: return 96;
					case NamedSize.Subtitle: return 16;
					case NamedSize.Title: return 24;
					default: return typeof(InputView).IsAssignableFrom(targetElementType) ? 18 : 14;
				}
			}

			public Color GetNamedColor(string name) => Color.Default;

			public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
			{
				var response = await client.GetAsync(uri, cancellationToken);
				return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync() : null;
			}

			public IIsolatedStorageFile GetUserStoreForApplication() => new Storage();

			public void OpenUriAction(Uri uri) => Xamarin.Essentials.Launcher.OpenAsync(uri.AbsoluteUri);

			public void StartTimer(TimeSpan interval, Func<bool> callback)
			{
				Timer timer = null;
				timer = new Timer(_ => Post(() =>
				{
					if (callback())
						timer.Change(interval, Timeout.InfiniteTimeSpan);
					else
						timer.Dispose();
				}), null, interval, Timeout.InfiniteTimeSpan);
			}

			public void QuitApplication() => Quitting = true;

			/// <summary>
			/// A plain text measure: a character is half the font size wide, a line 1.2 times its height.
			/// </summary>
			public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
			{
				var text = view.GetType().GetProperty("Text")?.GetValue(view) as string ?? "";
				var fontSize = view.GetType().GetProperty("FontSize")?.GetValue(view) as double? ?? 14;
				var width = text.Length * fontSize / 2;
				var lines = double.IsInfinity(widthConstraint) || width <= widthConstraint ? 1 : Math.Ceiling(width / widthConstraint);
				return new SizeRequest(new Size(Math.Min(width, widthConstraint), lines * fontSize * 1.2));
			}
		}

		/// <summary>
		/// A console shows no frames, so animations end at once, as on a device with animations turned off.
		/// </summary>
		class InstantTicker : Ticker
		{
			public override bool SystemEnabled => false;

			protected override void EnableTimer()
			{
			}

			protected override void DisableTimer()
			{
			}
		}

		/// <summary>
		/// A phone's screen in layout units; a console draws no pixels, so one pixel per unit, as Xamarin.Essentials' DeviceDisplay here says.
		/// </summary>
		class Info : DeviceInfo
		{
			public override Size PixelScreenSize => ScaledScreenSize;

			public override Size ScaledScreenSize => new Size(360, 640);

			public override double ScalingFactor => 1;
		}

		class SystemResources : ISystemResourcesProvider
		{
			public IResourceDictionary GetSystemResources() => new ResourceDictionary();
		}

		class Storage : IIsolatedStorageFile
		{
			readonly IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();

			public Task CreateDirectoryAsync(string path) => Task.Run(() => store.CreateDirectory(path));

			public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(store.DirectoryExists(path));

			public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(store.FileExists(path));

			public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(store.GetLastWriteTime(path));

			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(store.OpenFile(path, mode, access));

			public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(store.OpenFile(path, mode, access, share));
		}
	}
}
