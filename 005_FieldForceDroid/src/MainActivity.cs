using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Android.Widget;
using FieldForce.Core;
using FieldForce.Droid.Square;
using FieldForce.Helpers;
using FieldForce.Model;
using Java.Lang;
using Java.Net;
using Java.Util.Zip;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Plugin.CurrentActivity;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ZXing.Net.Mobile.Forms.Android;
using Application = Android.App.Application;

namespace FieldForce.Droid
{
    [Activity(Label = "FieldForce.Droid", MainLauncher = true, Icon = "@mipmap/icon",
        Theme = "@style/MainTheme",
        ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize |
                              Android.Content.PM.ConfigChanges.Orientation |
                              Android.Content.PM.ConfigChanges.UiMode |
                              Android.Content.PM.ConfigChanges.Keyboard |
                              Android.Content.PM.ConfigChanges.KeyboardHidden |
                              Android.Content.PM.ConfigChanges.ScreenLayout,
        WindowSoftInputMode = Android.Views.SoftInput.AdjustPan,
        LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    [IntentFilter(new[] { Intent.ActionView },
        DataScheme = "taaptrak",
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable })]
    [MetaData("android.support.VERSION", Value = "0")]
    public class MainActivity : FormsAppCompatActivity
    {
        internal static readonly string ChannelId = "lorsarix_channel";

        private bool _enableProcessIntent;

        protected override void OnCreate(Bundle bundle)
        {
            _enableProcessIntent = true;
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(bundle);
            Xamarin.Essentials.Platform.Init(this, bundle);
            ZXing.Net.Mobile.Forms.Android.Platform.Init();

            Android.Webkit.WebView.SetWebContentsDebuggingEnabled(true);
            if (Intent.Action == Intent.ActionView)
            {
                ProcessUriIntent(Intent);
            }

            Container.LoadAssemblies(typeof(MainActivity).Assembly);
            CreateNotificationChannel();

            global::Xamarin.Forms.Forms.Init(this, bundle);

            LoadApplication(new App());
        }

        private void CreateNotificationChannel()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                // Notification channels are new in API 26 (and not a part of the
                // support library). There is no need to create a notification
                // channel on older versions of Android.
                return;
            }

            var channel = new NotificationChannel(ChannelId, "FCM Notifications", NotificationImportance.Default)
            {
                Description = "Firebase Cloud Messages appear in this channel"
            };

            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                if (requestCode != 1)
                {
                    Container.Resolve<Manager>().CompleteRequestPayment(new PaymentResult(false, null, null, "", "", ""));
                }

                switch (resultCode)
                {
                    case Result.Ok:
                        if (data == null)
                        {
                            Container.Resolve<Manager>().CompleteRequestPayment(new PaymentResult(false, null, null, "", "", ""));
                        }
                        else
                        {
                            SquareClient.Success success = SquareClient.ParseChargeSuccess(data);
                            Container.Resolve<Manager>().CompleteRequestPayment(new PaymentResult(true, success.ClientTransactionId, success.ServerTransactionId, null, null, success.RequestMetadata));
                        }
                        break;
                    case Result.Canceled:
                        Container.Resolve<Manager>().CompleteRequestPayment(new PaymentResult(false, null, null, null, "Payment request was cancelled", null));
                        break;
                    default:
                        if (data != null)
                        {
                            SquareClient.Error error = SquareClient.ParseChargeError(data);
                            Container.Resolve<Manager>().CompleteRequestPayment(new PaymentResult(false, null, null, error.Code, error.DebugDescription, error.RequestMetadata));
                        }
                        else
                        {
                            Container.Resolve<Manager>().CompleteRequestPayment(new PaymentResult(false, null, null, "", "", ""));
                        }
                        break;
                }

                if (resultCode == Result.Ok)
                {
                    if (data != null)
                    {
                        var result = SquareClient.ParseChargeSuccess(data);
                        Container.Resolve<Manager>().CompleteRequestPayment(new PaymentResult(true, result.ClientTransactionId, result.ServerTransactionId, null, null, result.RequestMetadata));
                    }
                    else
                    {
                        Container.Resolve<Manager>().CompleteRequestPayment(new PaymentResult(false, null, null, "", "", ""));
                    }
                }
                else
                {
                    SquareClient.Error error = SquareClient.ParseChargeError(data);
                    Container.Resolve<Manager>().CompleteRequestPayment(new PaymentResult(false, null, null, error.Code, error.DebugDescription, error.RequestMetadata));
                }
            }
            catch (System.Exception x)
            {
                Container.Resolve<Manager>().CompleteRequestPayment(new PaymentResult(false, null, x.ToString(), "", "", ""));
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnNewIntent(Intent intent)
        {
            Container.Resolve<Manager>().Log($"OnNewIntent IsFinishing: {IsFinishing} IsDestroyed: {IsDestroyed}");
            if (intent.Action == Intent.ActionView)
            {
                ProcessUriIntent(intent);
            }

            _enableProcessIntent = true;
            Intent = intent;

            base.OnNewIntent(intent);
        }

        private void ProcessIntent(Intent intent)
        {
            if (_enableProcessIntent && intent.Action == Intent.ActionMain && intent.Extras != null)
            {
                _enableProcessIntent = false;
                IntentArgs.Instance = new IntentArgs()
                {
                    Imdb = intent.Extras.KeySet().ToDictionary(k => k, k => intent.Extras.Get(k)?.ToString())
                };
                if (Container.IsLoaded)
                {
                    Container.Resolve<Manager>().ProcessIntentArgs();
                }
            }
        }

        protected override void OnResume()
        {
            Container.Resolve<Manager>().Log($"OnResume IsFinishing: {IsFinishing} IsDestroyed: {IsDestroyed}");
            base.OnResume();

            if (Intent.Action == Intent.ActionMain)
            {
                ProcessIntent(Intent);
            }

            var app = CrossCurrentActivity.Current.Activity.GetType().Assembly.GetCustomAttributes<HockeyAppAttribute>().FirstOrDefault();
            if (app != null)
            {
                AppCenter.Start(app.AppId, typeof(Crashes));
            }
        }

        protected override void OnPause()
        {
            Container.Resolve<Manager>().Log($"OnPause IsFinishing: {IsFinishing} IsDestroyed: {IsDestroyed}");
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            Container.Resolve<Manager>().Log($"OnDestroy IsFinishing: {IsFinishing} IsDestroyed: {IsDestroyed}");
            if (IsFinishing)
            {
                Container.Resolve<Manager>().StopKeepAlive();
                Container.Resolve<Manager>().ShutdownGps();
            }
            base.OnDestroy();
            if (IsFinishing)
            {
                JavaSystem.Exit(0);
            }
        }

        private async void ProcessUriIntent(Intent intent)
        {
            try
            {
                switch (intent.Data.Host.ToLower())
                {
                    case "generatearchive":
                        await GenerateArchiveAsync();
                        break;
                    case "generatelocalarchive":
                        await GenerateLocalArchiveAsync();
                        break;
                    case "setsplashdelay":
                        if (!int.TryParse(intent.Data.Path.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(), out int delay))
                        {
                            delay = 3;
                        }
                        Container.Resolve<Manager>().SetSplashDelay(delay);
                        break;
                    default:
                        ProtocolArgs.Instance = BuildProtocol(intent.Data);
                        if (Container.IsLoaded)
                        {
                            await Container.Resolve<Manager>().ProcessProtocolArgsAsync();
                        }
                        break;
                }
            }
            catch (System.Exception)
            {
                // ignored
            }
        }
        public ProtocolArgs BuildProtocol(Android.Net.Uri intentData)
        {
            Guid.TryParse(intentData.Path.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(), out var id);
            return new ProtocolArgs()
            {
                Action = intentData.Host.ToLower(),
                Id = id,
                Imdb = intentData.QueryParameterNames.ToDictionary(k => k, k => intentData.GetQueryParameter(k))
            };
        }

        private async Task GenerateArchiveAsync()
        {
            try
            {
                var rand = new Random();
                var id = rand.Next(1000, 9999);
                var filename = $"Archive-{DateTime.Now:yyyy-MM-dd-HH-mm-ss}-{id}.zip";
                var localAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                var archiveFileName = Path.Combine(localAppData, filename);

                using (var stream = File.OpenWrite(archiveFileName))
                using (var zipOutputStream = new ZipOutputStream(stream))
                {
                    await ZipFolderAsync(zipOutputStream, string.Empty, localAppData);
                    zipOutputStream.Close();
                    stream.Close();
                }

                var fileBytes = File.ReadAllBytes(archiveFileName);

                using (var client = new HttpClient())
                {
                    var builder = new UriBuilder("https://uploads.example/")
                    {
                        Path = "/api/Archive/" + filename
                    };
                    var uploadResult = await client.PostAsync(builder.Uri, new StringContent(
                        "\"" + Convert.ToBase64String(fileBytes) + "\"",
                        Encoding.Unicode,
                        "application/json"));
                    uploadResult.EnsureSuccessStatusCode();
                }
                Android.Widget.Toast.MakeText(ApplicationContext, $"Generated archive {id}", Android.Widget.ToastLength.Short).Show();
            }
            catch
            {
                Android.Widget.Toast.MakeText(ApplicationContext, "Failed to generate archive", Android.Widget.ToastLength.Short).Show();
            }
        }

        private async Task GenerateLocalArchiveAsync()
        {
            try
            {
                bool hasGranted = false;
                while (!hasGranted)
                {
                    hasGranted = await Permissions.CheckStatusAsync<Permissions.StorageWrite>() == PermissionStatus.Granted;
                    if (!hasGranted)
                    {
                        await Permissions.RequestAsync<Permissions.StorageWrite>();
                    }
                }

                var filename = $"Archive-{DateTime.Now:yyyy-MM-dd-HH-mm-ss}.zip";
                var localAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                var archiveFileName = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.Path, filename);

                using (var stream = File.OpenWrite(archiveFileName))
                using (var zipOutputStream = new ZipOutputStream(stream))
                {
                    await ZipFolderAsync(zipOutputStream, string.Empty, localAppData);
                    zipOutputStream.Close();
                    stream.Close();
                }

                Android.Widget.Toast.MakeText(ApplicationContext, "Generated " + filename, ToastLength.Short).Show();
            }
            catch
            {
                Android.Widget.Toast.MakeText(ApplicationContext, "Failed to generate archive", ToastLength.Short).Show();
            }
        }

        private async Task ZipFolderAsync(ZipOutputStream zipOutputStream, string path, string localAppData)
        {
            string localPath = Path.Combine(localAppData, path);
            try
            {
                foreach (var folder in Directory.EnumerateDirectories(localPath))
                {
                    try
                    {
                        if (!Path.GetFileName(folder).StartsWith("."))
                        {
                            await ZipFolderAsync(zipOutputStream, Path.Combine(path, Path.GetFileName(folder)), localAppData);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch { }

            try
            {
                foreach (string filepath in Directory.EnumerateFiles(localPath))
                {
                    try
                    {
                        if (!string.Equals(Path.GetExtension(filepath), ".zip", StringComparison.OrdinalIgnoreCase))
                        {
                            ZipEntry zipEntry = new ZipEntry(Path.Combine(path, Path.GetFileName(filepath)));
                            zipOutputStream.PutNextEntry(zipEntry);
                            var fileBytes = File.ReadAllBytes(filepath);
                            zipOutputStream.Write(fileBytes);
                            zipOutputStream.CloseEntry();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch { }
        }
    }
}
