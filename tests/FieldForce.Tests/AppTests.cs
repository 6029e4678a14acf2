using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FieldForce.Core;
using FieldForce.Helpers;
using FieldForce.Host;
using FieldForce.ViewModels;
using FormsService.Rest.Server;
using Xamarin.Forms;
using Xunit;

namespace FieldForce.Tests
{
    [CollectionDefinition("App", DisableParallelization = true)]
    public class AppCollection
    {
    }

    /// <summary>
    /// The app as the host runs it, against the FormsService stand-in; one App and Manager per process.
    /// </summary>
    [Collection("App")]
    public partial class AppTests : IDisposable
    {
        static readonly string Root = Path.Combine(Path.GetTempPath(), "fieldforce-tests-" + Guid.NewGuid());
        const string InvalidCredentials = "The client id, user name or password is not correct.";
        readonly FormsServiceServer server = new FormsServiceServer(Path.Combine(AppContext.BaseDirectory, "Data"));
        readonly string address;

        static AppTests()
        {
            Environment.SetEnvironmentVariable("FIELDFORCE_DATA", Root);
            HostPlatform.Init();
            Container.LoadAssemblies(typeof(HostPlatform).Assembly);
        }

        public AppTests()
        {
            // An alert a failed test left open would hold the app's commands; it is cancelled.
            HostPlatform.Post(() =>
            {
                while (Screen.Text.Split('\n').Any(l => l.StartsWith("-- ")))
                    Screen.Execute("back");
            });
            HostPlatform.RunUntil(() => false, 100);
            address = ClientTests.StartOnFreePort(server);
            if (Directory.Exists(Path.Combine(Root, "Data")))
            {
                Directory.Delete(Path.Combine(Root, "Data"), true);
            }
            ProtocolArgs.Instance = null;
            IntentArgs.Instance = null;
            ReleaseEarlierPages();
        }

        /// <summary>
        /// Lets the pages of the apps that tests before started go, as the end of their process
        /// would: Xamarin's BindableLayout holds on to its layout from the list it shows, so the
        /// lists bound to the Manager's queues and collections, which outlive each App here, would
        /// keep every earlier page and its bindings, and each test would run slower than the last.
        /// </summary>
        static void ReleaseEarlierPages()
        {
            foreach (var property in typeof(Manager).GetProperties().Where(p => typeof(INotifyCollectionChanged).IsAssignableFrom(p.PropertyType)))
            {
                var collection = property.GetValue(Manager);
                for (var type = collection?.GetType(); type != null; type = type.BaseType)
                {
                    var field = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(f => f.FieldType == typeof(NotifyCollectionChangedEventHandler));
                    if (field != null)
                    {
                        var handlers = ((Delegate)field.GetValue(collection))?.GetInvocationList() ?? new Delegate[0];
                        field.SetValue(collection, Delegate.Combine(handlers.Where(h => h.Target?.GetType().Name != "BindableLayoutController").ToArray()));
                        break;
                    }
                }
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public void Dispose()
        {
            HostPlatform.RunUntil(() => false, 300);
            HostPlatform.RunUntil(() => !Manager.SyncProcessor.IsBusy, 20000);
            server.Stop();
        }

        static Manager Manager => Container.Resolve<Manager>();

        static void Start(string serverAddress)
        {
            HostPlatform.Post(() => new App(serverAddress).SendStart());
        }

        static void Shows(string text)
        {
            Assert.True(HostPlatform.RunUntil(() => Screen.Text.Contains(text), 20000), $"not shown: {text}\n{Screen.Text}");
        }

        static void Run(Func<Task> action)
        {
            var done = false;
            HostPlatform.Post(async () => { await action(); done = true; });
            Assert.True(HostPlatform.RunUntil(() => done, 20000));
        }

        static void Tap(System.Windows.Input.ICommand command)
        {
            HostPlatform.Post(() => command.Execute(Manager));
        }

        static void Type(params string[] lines)
        {
            foreach (var line in lines)
            {
                HostPlatform.Post(() => Screen.Execute(line));
                HostPlatform.RunUntil(() => false, 500);
            }
        }

        [Fact]
        public void ContainerBuildsRegisteredClassesAndGivesNullForUnknownOnes()
        {
            Assert.Same(Manager, Container.Resolve<Manager>());
            Assert.Same(Manager, Container.Resolve<PendingConfigurationPackageViewModel>().Manager);
            Assert.Null(Container.Resolve<ResourceDictionary>("NoSuchTemplate"));
            Assert.Null(Container.Resolve<IDisposable>());
        }

        [Fact]
        public void StoredDataIsEncryptedUnlessWrittenPlain()
        {
            Manager.Write(@"Probe\User.json", new[] { "secret text" });
            var stored = File.ReadAllBytes(Path.Combine(Root, "Data", "Probe", "User.json"));
            Assert.DoesNotContain("secret text", System.Text.Encoding.UTF8.GetString(stored));
            Assert.Equal("secret text", Manager.Read<string[]>(@"Probe\User.json")[0]);

            var plain = new byte[] { 1, 2, 3 };
            Manager.WriteData(@"Probe\Plain.dat", plain, false);
            Assert.Equal(plain, Manager.ReadData(@"Probe\Plain.dat"));
            Assert.Null(Manager.Decrypt(plain));
        }

        [Fact]
        public void StartLeadsFromTheSplashToTheLoginPage()
        {
            Start(address);
            Shows("== FastSplash");
            Shows("== Login");
            Assert.IsType<LoginViewModel>(Manager.FetchCurrentViewModel());
        }

        [Fact]
        public void LoginRefusesAWrongPasswordAndReachesTheMessagesWithTheRightOne()
        {
            Start(address);
            Shows("== Login");
            Type("type 3 demo", "type 4 alice", "type 5 wrong");
            Shows(InvalidCredentials);
            Type("1", "type 5 secret");
            Shows("== MessageManager");
            Shows("Demo jobs");
            Assert.Equal("alice", Manager.User.Username);
        }

        [Fact]
        public void OfflineLoginTakesTheLastOnlinePasswordOnly()
        {
            Start(address);
            Shows("== Login");
            Run(() => Manager.LoginAsync("demo", "alice", "secret", null));

            Manager.ServerAddress = "http://127.0.0.1:1/";
            var offline = false;
            Run(async () => offline = await Manager.LoginOfflineAsync("wrong"));
            Assert.False(offline);

            ProtocolArgs.Instance = new ProtocolArgs { Action = "login", Imdb = new Dictionary<string, string> { ["ClientId"] = "demo", ["Username"] = "alice", ["Password"] = "secret" } };
            Start("http://127.0.0.1:1/");
            Shows("== MessageManager");
        }

        [Fact]
        public void LinksAndLaunchExtrasLogInWithoutTheLoginPage()
        {
            ProtocolArgs.Instance = new ProtocolArgs { Action = "login", Imdb = new Dictionary<string, string> { ["ClientId"] = "demo", ["Username"] = "alice", ["Password"] = "secret" } };
            Start(address);
            Shows("== AutoLogin");
            Shows("== MessageManager");

            Run(() => Manager.LoadLoginAsync());
            Shows("== Login");
            IntentArgs.Instance = new IntentArgs { Imdb = new Dictionary<string, string> { ["ClientId"] = "demo", ["Username"] = "alice", ["Password"] = "wrong" } };
            HostPlatform.Post(Manager.ProcessIntentArgs);
            Shows(InvalidCredentials);
            Type("1");
            Shows("== Login");
        }

        [Fact]
        public void PasswordResetRequestsAreCreatedCheckedAndCancelled()
        {
            Start(address);
            Shows("== Login");
            Run(() => Manager.LoginAsync("demo", "alice", "secret", null));
            Run(() => Manager.LoadLoginAsync());
            Shows("== Login");
            var login = (LoginViewModel)Manager.FetchCurrentViewModel();
            Assert.True(Manager.IsStandalone);

            login.ResetRequestReason = "forgotten";
            Tap(login.SubmitResetCommand);
            Assert.True(HostPlatform.RunUntil(() => login.ResetRequest != null, 20000));
            Assert.Equal("forgotten", login.ResetRequest.RequestText);
            Assert.Null(login.ResetRequest.Granted);
            var id = login.ResetRequest.Id;

            var created = login.ResetRequest;
            Tap(login.CheckRequestResetCommand);
            Assert.True(HostPlatform.RunUntil(() => login.ResetRequest != created, 20000));
            Assert.Equal(id, login.ResetRequest.Id);
            Tap(login.CancelRequestResetCommand);
            Assert.True(HostPlatform.RunUntil(() => login.ResetRequest == null, 20000));
            Run(() => Assert.ThrowsAsync<FormsService.Rest.Connector.RequestException>(() => Manager.Client.CheckResetRequestAsync("demo", id)));
        }
    }
}
