/*
 * Handles Firebase push events. A new token is stored on the Android Platform, logged, and
 * followed by a notification reset through Manager. An incoming message carrying the action
 * "ExecuteScript" runs the named script on the current MessageProcessorViewModel, and any other
 * action triggers a sync. Services come from Container on each call.
 */
using System;
using System.Linq;
using Android.App;
using Firebase.Messaging;
using Android.Media;
using Android.OS;
using Android.Util;
using FieldForce.Core;
using FieldForce.ViewModels;

namespace FieldForce.Droid.Core
{
    [Service]
    [IntentFilter(new[] {"com.google.firebase.MESSAGING_EVENT"})]
    [IntentFilter(new[] {"com.google.firebase.INSTANCE_ID_EVENT"})]
    public class MessagingService : FirebaseMessagingService
    {
        public override void OnNewToken(string refreshedToken)
        {
            Container.Resolve<IPlatform>().Cast<Platform>().UpdateNotificationToken(refreshedToken);

            Manager manager = Container.Resolve<Manager>();

            manager.Log($"Refreshed notification token: {refreshedToken}");

            manager.ResetNotification();

            Log.Debug("NotificationService", $"Refreshed token: {refreshedToken}");
        }

        // Async void, so everything after resolving the manager is wrapped and any exception is
        // logged through it rather than escaping.
        public override async void OnMessageReceived(RemoteMessage message)
        {
            Manager manager = Container.Resolve<Manager>();
            try
            {
                // Only the exact value "ExecuteScript" runs a script; any other value leads to
                // TriggerSync.
                string action = message.Data.TryGetValue("Action");

                Log.Debug(nameof(MessagingService), "Action: " + action);
                Log.Debug(nameof(MessagingService), "From: " + message.From);
                Log.Debug(nameof(MessagingService), "Notification Message Body: " + message.GetNotification()?.Body);

                if (action == "ExecuteScript")
                {
                    string scriptName = message.Data.TryGetValue("ScriptName");

                    string prefix = message.Data.TryGetValue("Prefix");

                    bool enableBusyIndicator = message.Data.TryGetValue("EnableBusyIndicator", false);

                    // When the current view model is not a MessageProcessorViewModel, the script
                    // message is ignored without a sync.
                    MessageProcessorViewModel viewModel = manager.FetchCurrentViewModel() as MessageProcessorViewModel;

                    if (viewModel != null)
                    {
                        // Prefers the current message processor's Imdb and falls back to the view
                        // model's message when there is no processor or its Imdb is null.
                        var imdb = viewModel.FetchCurrentMessageProcessor()?.Imdb ?? viewModel.Message.Imdb;

                        // A using over null is allowed and disposes nothing, so the busy scope
                        // exists only when EnableBusyIndicator is true, and then it covers the
                        // whole script run.
                        using (enableBusyIndicator ? manager.BeginBusy(false) : null)
                        {
                            await viewModel.ExecuteScriptAsync(scriptName, imdb, prefix);
                        }
                    }
                }
                else
                {
                    manager.TriggerSync();
                }
            }
            catch (Exception e)
            {
                manager.Log(e);
            }
        }
    }
}
