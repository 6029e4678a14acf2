/*
 * Backs the store screen. On arrival it signs an existing user into the store and loads the
 * message manager. It also completes a store login from identity details passed in by its caller,
 * and holds a JSON model for an authorisation response. Failures are logged. Login failures also
 * show a localised alert.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using Xamarin.Essentials;
using FieldForce.Core;
using Newtonsoft.Json;
using BrivaNix;
using System.Collections.Generic;

namespace FieldForce.ViewModels
{

    [Expose(IsSingleton = true)]
    public class StoreViewModel : ViewModelBase
    {
        public StoreViewModel(Manager manager):base(manager)
        {
            RegisterFacebookCommand = new DebounceRelayCommand(RegisterFacebookAsync);
        }

        public override async Task OnNavigatedToAsync(System.Collections.Generic.Dictionary<string, string> parameters)
        {
            try
            {
                // Without a current user nothing is loaded, and any failure on arrival is only
                // logged, with no alert shown.
                if (Manager.User is not null)
                {
                    using(Manager.BeginBusy(false))
                    {
                        await Manager.LoginStoreAsync();
                        await Manager.LoadMessageManagerAsync(true);
                    }
                }
            }
            catch (Exception se)
            {
                Manager.Log(se);
            }
        }

        /// <summary>
        /// Logs in with the store's client id, passing id both as the second argument and inside
        /// the profile dictionary with the name, email and account. The message manager is loaded
        /// only after the login call returns without throwing.
        /// </summary>
        public async Task CompleteLoginAsync(string id, string name, string email, string account)
        {
            try
            {
                await Manager.LoginAsync(
                        Manager.StoreAttribute.ClientId,
                        id,
                        "TAAPSTORE",
                        new Dictionary<string, string>
                        {
                            ["Id"] = id,
                            ["Name"] = name,
                            ["Email"] = email,
                            ["Account"] = account
                        });
                // Called with true, the same argument used when the page is entered with a
                // signed-in user.
                await Manager.LoadMessageManagerAsync(true);
            }
            catch (Exception se)
            {
                Manager.Log(se);
                await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.LoginFailed");
            }
        }

        public ICommand RegisterFacebookCommand { get; }

        async Task RegisterFacebookAsync()
        {
            try
            {
                if(Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
                {
                    var url = $"fb{Manager.StoreAttribute.FacebookAppId}://authorize";
                }
            }
            catch (Exception se)
            {
                Manager.Log(se);
                await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.LoginFailed");
            }
        }

    /// <summary>
    /// Maps the id, first_name, last_name and email fields of a JSON response onto properties
    /// through Newtonsoft.Json attributes. Names that differ, such as first_name to Firstname, rely
    /// on these attributes to bind.
    /// </summary>
    public class FacebookAuthResponse
        {
            [JsonProperty("id")]
            public string Id { get; set; }
            [JsonProperty("first_name")]
            public string Firstname { get; set; }
            [JsonProperty("last_name")]
            public string Lastname { get; set; }
            [JsonProperty("email")]
            public string Email { get; set; }
        }
    }
}
