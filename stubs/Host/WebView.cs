// Stands in for 005's WebViewRenderer (Android's web view with its "injector" script bridge and
// the content provider that serves the app's files): this machine has no browser to run the
// page, so the web view shows the page's address and title, and the page's calls to
// injector.Notify(json) are typed at the console (script N {json}). Each call the app makes to the
// page's functions is printed as the javascript: line Android would run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.Model.Web;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace FieldForce.Host
{
	/// <summary>
	/// The platform's web view for one <see cref="XamlControls.WebView"/>, made when the screen first shows it.
	/// </summary>
	public class WebViewRenderer : IWebView
	{
		static readonly ConditionalWeakTable<XamlControls.WebView, WebViewRenderer> renderers = new ConditionalWeakTable<XamlControls.WebView, WebViewRenderer>();

		readonly XamlControls.WebView element;
		string title;

		WebViewRenderer(XamlControls.WebView element)
		{
			this.element = element;
			if (element.WebViewModel != null)
				element.WebViewModel.WebView = this;
			element.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == nameof(element.Location) && element.Location != null)
					NavigateLocation();
			};
			if (element.Location != null)
				NavigateLocation();
		}

		public static WebViewRenderer For(XamlControls.WebView element) => renderers.GetValue(element, e => new WebViewRenderer(e));

		/// <summary>
		/// The calls made to the page's functions, in order: each function's name and arguments.
		/// </summary>
		public List<(string Name, string[] Arguments)> Calls { get; } = new List<(string, string[])>();

		/// <summary>
		/// The web view's line on the screen: the page's address and its title.
		/// </summary>
		public string Text => $"{element.Location} {title}".Trim();

		/// <summary>
		/// A page in the app's storage is read as the content provider serves it: redirected to the
		/// configuration store and decrypted; a web address is only shown.
		/// </summary>
		void NavigateLocation()
		{
			title = null;
			if (element.LocationType != LocationType.FileName)
				return;
			var manager = Container.Resolve<Manager>();
			try
			{
				using (var reader = new StreamReader(manager.DecryptStream(manager.OpenStream(manager.RedirectFromStore(element.Location)))))
					title = $"\"{Regex.Match(reader.ReadToEnd(), "<title>(.*?)</title>", RegexOptions.Singleline).Groups[1].Value}\"";
			}
			catch (Exception ex)
			{
				manager.Log(ex, $"Failed to load {element.Location}");
				title = "(not found)";
			}
		}

		public Task ResetAsync()
		{
			if (element.Location != null)
				Device.BeginInvokeOnMainThread(NavigateLocation);
			return Task.CompletedTask;
		}

		/// <summary>
		/// What the page's injector.Notify(json) does: the call goes to the web view's model.
		/// </summary>
		public void Notify(string json)
		{
			try
			{
				element.WebViewModel.ExecuteScript(JsonConvert.DeserializeObject<ScriptModel>(json));
			}
			catch (Exception ex)
			{
				element.WebViewModel?.Manager.Log(ex);
				Screen.Out?.WriteLine($"The page's call failed: {ex.Message}");
			}
		}

		public void InvokeScript(string scriptName, params string[] arguments)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				Calls.Add((scriptName, arguments));
				Screen.Out?.WriteLine("javascript:" + scriptName + "(" + string.Join(", ", arguments.Select(a => "'" + a.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n") + "'")) + ");");
			});
		}
	}
}
