/*
 * Bridges a web page and the app. Script calls arrive as a ScriptModel, are resolved by method
 * name to an IWebAction and run on the main thread. The page is then answered by invoking a
 * JavaScript callback with the serialized ScriptResponse. Which host properties are set depends on
 * the constructor used, and ConfigurationPackage relies on that choice. The class also forwards
 * lock connect and disconnect changes to the page and offers a delayed busy indicator that can be
 * cancelled before it appears.
 */
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Model.Lock;
using FieldForce.Model.Web;
using FieldForce.MessageProcessors;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FieldForce.ViewModels;
using FieldForce.WebActions;

namespace FieldForce.Managers
{
    public class WebManager
    {
        /// <summary>
        /// The view model comes from the processor, and WebViewControl and
        /// MessageManagerWebViewModel stay null for this host.
        /// </summary>
        public WebManager(Manager manager, WebServerMessageProcessor webServerMessageProcessor)
            : this(manager, webServerMessageProcessor as IWebViewModel)
        {
            WebViewHost = WebViewHost.MessageProcessor;
            MessageProcessorViewModel = webServerMessageProcessor.MessageProcessorViewModel;
        }

        public WebManager(Manager manager, WebViewControl webViewControl)
            : this(manager, webViewControl as IWebViewModel)
        {
            // This host also keeps the control itself and counts as a message-processor host.
            WebViewHost = WebViewHost.MessageProcessor;
            MessageProcessorViewModel = webViewControl.MessageProcessor.MessageProcessorViewModel;
            WebViewControl = webViewControl;
        }

        public WebManager(Manager manager, MessageManagerWebViewModel messageManagerWebViewModel)
            : this(manager, messageManagerWebViewModel as IWebViewModel)
        {
            // Only this host leaves MessageProcessorViewModel null, so ConfigurationPackage reads
            // the view model's id instead.
            WebViewHost = WebViewHost.MessageManager;
            MessageManagerWebViewModel = messageManagerWebViewModel;
        }

        /// <summary>
        /// Shared by the public constructors to store the manager and the web view model used for
        /// callbacks.
        /// </summary>
        private WebManager(Manager manager, IWebViewModel viewModel)
        {
            Manager = manager;
            ViewModel = viewModel;
        }

        public Manager Manager { get; }

        public IWebViewModel ViewModel { get; }

        public WebViewHost WebViewHost { get; }

        public MessageProcessorViewModel MessageProcessorViewModel { get; }

        public WebViewControl WebViewControl { get; }

        public MessageManagerWebViewModel MessageManagerWebViewModel { get; }

        public async Task InvokeAsync(ScriptModel scriptModel)
        {
            await Manager.BeginInvokeOnMainThreadAsync(async () =>
            {
                // If resolution yields null, the call is ignored and no callback is sent.
                IWebAction webMethod = Container.Resolve<IWebAction>(scriptModel.Method);
                if (webMethod != null)
                {
                    BusyToken busyToken = null;
                    try
                    {
                        Manager.Log(scriptModel.Method);
                        // The busy indicator is shown when either the script model or the
                        // configuration asks for it, and the finally block disposes the token.
                        if (scriptModel.EnableBusyIndicator || Manager.FetchConfigurationValue("WebAction.EnableBusyIndicator", false))
                        {
                            busyToken = Manager.BeginBusy(false);
                        }
                        if (Manager.FetchConfigurationValue("EnableScriptModelLogging", true))
                        {
                            Manager.Log(JsonConvert.SerializeObject(scriptModel, Formatting.Indented));
                        }
                        var model = await webMethod.InvokeAsync(this, scriptModel);
                        // The default callback name is "on" plus the action's class name. It is
                        // used when the script did not name a callback.
                        InvokeCallback(scriptModel, "on" + webMethod.GetType().Name, model);
                    }
                    catch (Exception x)
                    {
                        Manager.Log(x);
                        // Exceptions are reported to the page as a failure response built from the
                        // exception text rather than propagated.
                        InvokeCallback(scriptModel, "on" + webMethod.GetType().Name, ScriptResponse.CreateFailure(x.ToString()));
                    }
                    finally
                    {
                        busyToken?.Dispose();
                    }
                }
            });
        }

        public string ConfigurationPackage
        {
            get
            {
                if (WebViewHost == WebViewHost.MessageProcessor)
                {
                    return MessageProcessorViewModel.Message.ConfigurationPackage;
                }
                else
                {
                    return MessageManagerWebViewModel.ConfigurationPackageId;
                }
            }
        }

        private void InvokeCallback(ScriptModel scriptModel, string defaultCallback, ScriptResponse model)
        {
            // The caller's State is echoed back so the page can match the response to its request.
            // Failures are logged in full even when script-model logging is off.
            model.State = scriptModel.State;
            string json = model.SerializeObject(Formatting.Indented);
            Manager.Log($"Invoking {scriptModel.Callback ?? defaultCallback} with success {model.Success}");
            if (!model.Success || Manager.FetchConfigurationValue("EnableScriptModelLogging", true))
            {
                Manager.Log(json);
            }
            ViewModel.WebView.InvokeScript(scriptModel.Callback ?? defaultCallback, json);
        }

        /// <summary>
        /// Lock devices last reported to the page, compared by Name to find which ones appeared or
        /// vanished.
        /// </summary>
        private LockDevice[] _lockDevices = new LockDevice[0];

        /// <summary>
        /// Tells the page of each lock that came in range (OnLockConnectedCallback) or went out of
        /// range (OnLockDisconnectedCallback) since it was last told, with the lock as JSON.
        /// </summary>
        public void OnLockDevicesUpdated(object sender, EventArgs e)
        {
            _ = Manager.BeginInvokeOnMainThreadAsync(() =>
            {
                // Example: if the previous set is {A,B} and the new set is {B,C}, C gets the
                // connected callback and A the disconnected one. B gets nothing, and the new array
                // becomes the baseline.
                var devices = ((LockManager)sender).LockDevices;
                foreach (var device in devices.Where(d => _lockDevices.All(l => l.Name != d.Name)))
                {
                    ViewModel.WebView?.InvokeScript(ViewModel.OnLockConnectedCallback, device.SerializeObject());
                }
                foreach (var device in _lockDevices.Where(l => devices.All(d => d.Name != l.Name)))
                {
                    ViewModel.WebView?.InvokeScript(ViewModel.OnLockDisconnectedCallback, device.SerializeObject());
                }
                _lockDevices = devices;
            });
        }

        /// <summary>
        /// Counts pending delayed starts so only one is scheduled at a time. The lock guards the
        /// enabled flag and the token together.
        /// </summary>
        private int _busyIndicatorTrigger = 0;
        private object _busyIndicatorLock = new object();
        private bool _busyIndicatorEnabled;
        private BusyToken _busyToken;

        public void EnableBusyIndicator(int delay)
        {
            // A call made while a delayed start is pending undoes its increment and returns, so
            // overlapping calls collapse into one.
            if (Interlocked.Increment(ref _busyIndicatorTrigger) > 1)
            {
                Interlocked.Decrement(ref _busyIndicatorTrigger);
            }
            else
            {
                _busyIndicatorEnabled = true;
                Task.Run(async () =>
                {
                    await Task.Delay(delay);
                    lock (_busyIndicatorLock)
                    {
                        // After the delay, a token is created only if DisableBusyIndicator was not
                        // called in the meantime and no token exists. Both conditions are checked
                        // under the lock.
                        if (_busyToken == null && _busyIndicatorEnabled)
                        {
                            _busyToken = Manager.BeginBusy(false);
                        }
                    }
                    // Releasing the trigger lets a later call schedule a new delayed start.
                    Interlocked.Decrement(ref _busyIndicatorTrigger);
                });
            }
        }

        public void DisableBusyIndicator()
        {
            // Clearing the flag under the lock stops a pending delayed start from creating a token
            // and disposes any token already shown.
            lock (_busyIndicatorLock)
            {
                _busyIndicatorEnabled = false;
                _busyToken?.Dispose();
                _busyToken = null;
            }
        }
    }
}
