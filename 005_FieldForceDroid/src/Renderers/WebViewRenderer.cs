using Android.Content;
using Android.Database;
using Android.Net;
using Android.OS;
using Android.Webkit;
using Android.Runtime;
using Android.App;
using Android.Provider;
using Android.Widget;
using Android.Views;
using Java.Interop;
using Newtonsoft.Json;
using FieldForce.Core;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using VModel = Xamarin.Essentials;
using Hud = Plugin.CurrentActivity;
using Uri = Android.Net.Uri;
using FieldForce.Model.Web;

namespace FieldForce.Droid.Renderers;

public class WebViewRenderer : Xamarin.Forms.Platform.Android.ViewRenderer<FieldForce.XamlControls.WebView, global::Android.Webkit.WebView>, IWebView
{
    public WebViewRenderer(Context context) : base(context)
    {
    }

    /// <summary>
    /// Deletes *.dat cache files in the Personal folder whose path has no underscore; any IO error
    /// silently ends the sweep.
    /// </summary>
    public static void Housekeep()
    {
        try {
            foreach (var path in System.IO.Directory.GetFiles(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "*.dat")) {
                if (!path.Contains("_")) {
                    System.IO.File.Delete(path);
                }
            }
        } catch { }
    }

    /// <summary>
    /// Queues a reload of the current Location on the main thread and returns without waiting for
    /// it; does nothing when Location is null.
    /// </summary>
    public async Task ResetAsync()
    {
        if (this.Element.Location != null) {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
                this.NavigateLocation();
            });
        }
    }

    protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<FieldForce.XamlControls.WebView> e)
    {
        base.OnElementChanged(e);
        // The native view is built only on the first element change, and Housekeep runs first so
        // stale cache files are gone before the provider starts filling the cache again.
        if (this.Control == null) {
            WebViewRenderer.Housekeep();
            this.Element.WebViewModel.WebView = this;
            var control = new global::Android.Webkit.WebView(this.Context);
            control.Settings.JavaScriptEnabled = true;
            control.Settings.MediaPlaybackRequiresUserGesture = false;
            control.Settings.AllowFileAccessFromFileURLs = true;
            control.Settings.UseWideViewPort = true;
            // Drops a "Version/<token> " segment from the user agent, so "... Version/4.0
            // Chrome/..." becomes "... Chrome/...".
            control.Settings.UserAgentString = Regex.Replace(control.Settings.UserAgentString, "Version/\\S+\\s", "");
            control.SetWebViewClient(new WebViewClient());
            control.SetWebChromeClient(new LocalWebChromeClient(VModel.Platform.CurrentActivity));
            // Page script reaches this object as window.injector and calls injector.Notify(json).
            control.AddJavascriptInterface(new Injector(this.Element.WebViewModel), "injector");
            // -1 is MatchParent, so the view fills its parent both ways.
            control.LayoutParameters = new ViewGroup.LayoutParams(-1, -1);
            this.SetNativeControl(control);
            if (this.Element.Location != null) {
                this.NavigateLocation();
            }
        }
    }

    protected override void OnElementPropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        base.OnElementPropertyChanged(sender, e);
        // Only Location triggers navigation; changing LocationType alone does not reload.
        if (e.PropertyName == "Location" && this.Element.Location != null) {
            this.NavigateLocation();
        }
    }

    private void NavigateLocation()
    {
        // Any other LocationType loads nothing.
        switch (Element.LocationType) {
            case LocationType.FileName: {
                // Finds the authority by reflection: the first type in the activity's assembly
                // deriving from LocalContentProvider, then its first ContentProvider attribute and
                // first authority. First() throws if no such subclass exists.
                var authority = Hud.CrossCurrentActivity.Current.Activity.GetType().Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(LocalContentProvider))).First().GetCustomAttributes<ContentProviderAttribute>().First().Authorities.First();
                var path = "content://" + authority + "/" + Element.Location.Replace("\\", "/");
                this.Control.LoadUrl(path);
                break;
            }
            case LocationType.WebUri: {
                this.Control.LoadUrl(Element.Location);
                break;
            }
        }
    }

    public void InvokeScript(string scriptName, params string[]arguments)
    {
        Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
            try {
                // Quotes each argument and escapes backslashes first, so the escapes added for
                // quotes and newlines are not doubled. For example, ("show", "it's") gives
                // javascript:show('it\'s');. The null callback discards the result.
                var script = "javascript:" + scriptName + "(" + String.Join(", ", arguments.Select(a => ("'" + a.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n") + "'"))) + ");";
                this.Control?.EvaluateJavascript(script, null);
            } catch(System.Exception ex) {
            }
        });
    }

    public String CurrentErrorLocationUri { get; private set; }
}

public class LocalWebViewClient : WebViewClient
{
    /// <summary>
    /// Keeps every navigation in the same view and returns true to mark it handled.
    /// </summary>
    public override Boolean ShouldOverrideUrlLoading(global::Android.Webkit.WebView view, String url)
    {
        view.LoadUrl(url);
        return true;
    }
}

public class LocalWebChromeClient : WebChromeClient
{
    Activity _context;

    public LocalWebChromeClient(Activity context)
    {
        _context = context;
    }
    public override void OnPermissionRequest(PermissionRequest request)
    {
        // Grants or denies on the UI thread of the activity passed in.
        _context.RunOnUiThread(() => {
            // Only the app's own pages, served by its content provider, get the camera or microphone.
            if (request.Origin?.Scheme == "content") {
                request.Grant(request.GetResources());
            } else {
                request.Deny();
            }
        });
    }
}

/// <summary>
/// Derives from Java.Lang.Object so the WebView can call it from script; Export and
/// JavascriptInterface make Notify callable.
/// </summary>
public class Injector : Java.Lang.Object
{
    public Injector(IWebViewModel webViewModel)
    {
        this.WebViewModel = webViewModel;
    }

    IWebViewModel WebViewModel { get; }

    [Export, JavascriptInterface]
    public String Notify(String json)
    {
        try {
            var model = JsonConvert.DeserializeObject<ScriptModel>(json);
            this.WebViewModel.ExecuteScript(model);
        } catch(System.Exception ex) {
            this.WebViewModel.Manager.Log(ex);
        }
        return String.Empty;
    }
}

public class LocalContentProvider : ContentProvider
{
    public LocalContentProvider()
    {
        this.Locker = new NamedMonitor();
    }

    private NamedMonitor Locker { get; }

    public override bool OnCreate()
    {
        return true;
    }

    public override ParcelFileDescriptor OpenFile(Uri uri, string mode)
    {
        // Maps the URI to a store source through RedirectFromStore, decrypts it into a cache file
        // once, and opens that file read-only.
        var manager = Container.Resolve<Manager>();
        // Strips the leading "//", keeps what follows "lorsarix/" and ".contentprovider/", and
        // drops any query from "?".
        var fileName = uri.SchemeSpecificPart.Substring(2).SubstringAfter("lorsarix/", StringComparison.Ordinal).SubstringAfter(".contentprovider/", StringComparison.Ordinal).SubstringBefore("?", StringComparison.Ordinal);
        var path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

        var attempt = 0;
        ParcelFileDescriptor result;
        while (true) {
            try {
                var source = manager.RedirectFromStore(fileName);
                string target;
                // ConfigurationStore sources are cached under their last backslash-separated name.
                // Others are cached under the MD5 of the source plus ".dat", the pattern Housekeep
                // sweeps.
                if (source.StartsWith("ConfigurationStore")) {
                    target = System.IO.Path.Combine(path, source.LastSubstringAfter("\\", StringComparison.Ordinal));
                    // Locking per target path and checking existence inside the lock means a
                    // second request waits for the first writer and then reuses its file.
                    var locker = this.Locker[target];
                    lock (locker) {
                        if (!System.IO.File.Exists(target)) {
                            try {
                                using var inputStream = manager.OpenStream(source);
                                using var decryptedStream = manager.DecryptStream(inputStream);
                                using var outputStream = System.IO.File.OpenWrite(target);
                                decryptedStream.CopyTo(outputStream);
                            } catch {
                                // A partial file is removed so a retry does not mistake it for a
                                // complete copy; rethrowing sends control to the retry loop.
                                System.IO.File.Delete(target);
                                throw;
                            }
                        }
                    }
                } else {
                    target = System.IO.Path.Combine(path, Md5.GetHashString(source) + ".dat");
                    var locker = this.Locker[target];
                    lock (locker) {
                        if (!System.IO.File.Exists(target)) {
                            try {
                                using var inputStream = manager.OpenStream(source);
                                using var decryptedStream = manager.DecryptStream(inputStream);
                                using var outputStream = System.IO.File.OpenWrite(target);
                                decryptedStream.CopyTo(outputStream);
                            } catch {
                                System.IO.File.Delete(target);
                                throw;
                            }
                        }
                    }
                }
                result = ParcelFileDescriptor.Open(new Java.IO.File(target), ParcelFileMode.ReadOnly);
                break;
            } catch (System.Exception ex) {
                ex.ToString();
                attempt++;
                if (attempt > 10) {
                    result = null;
                    break;
                }
                Thread.Sleep(250);
            }
        }
        return result;
    }

    public override string GetType(Uri uri)
    {
        // Parses the name the same way OpenFile does, then maps its extension to a MIME type, for
        // example ".html" to "html" to "text/html".
        var match = uri.SchemeSpecificPart.Substring(2).SubstringAfter("lorsarix/", StringComparison.Ordinal).SubstringAfter(".contentprovider/", StringComparison.Ordinal).SubstringBefore("?", StringComparison.Ordinal);
        return MimeTypeMap.Singleton.GetMimeTypeFromExtension(System.IO.Path.GetExtension(match).LastSubstringAfter(".", StringComparison.Ordinal));
    }

    public override int Delete(Uri uri, string selection, string[] selectionArgs)
    {
        // The provider is read-only: writes throw and Query returns null.
        throw new NotSupportedException();
    }

    public override Uri Insert(Uri uri, ContentValues values)
    {
        throw new NotSupportedException();
    }

    public override ICursor Query(Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
    {
        return null;
    }

    public override int Update(Uri uri, ContentValues values, string selection, string[] selectionArgs)
    {
        throw new NotSupportedException();
    }
}

public class NamedMonitor
{
    /// <summary>
    /// Lock objects are created on first use and never removed. GetOrAdd returns the same stored
    /// object for a name even when threads race to add it.
    /// </summary>
    private readonly ConcurrentDictionary<string, object> _dictionary = new ConcurrentDictionary<string, object>();

    public object this[string name] => this._dictionary.GetOrAdd(name, _ => new object());
}
