using System;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;
using FormsService.Rest.Connector;
using FormsService.Rest.Model;

namespace FieldForce.ViewModels
{
    /// <summary>
    /// The login page: credentials for the server, and requests to have the password reset.
    /// The page passes the Manager as the commands' parameter where it binds one; the commands use
    /// the view model's own.
    /// </summary>
    [Expose(IsSingleton = true)]
    public class LoginViewModel : ViewModelBase
    {
        string _clientId;
        string _username;
        string _password;
        bool _isLoggedIn;
        string _page = "Login";
        string _resetRequestReason;
        ResetRequest _resetRequest;

        public LoginViewModel(Manager manager) : base(manager)
        {
            LoginCommand = new DebounceRelayCommand(LoginAsync);
            LoadConfigurationPackageCommand = new DebounceRelayCommand(LoadConfigurationPackageAsync);
            ResetLoginPasswordCommand = new AsyncRelayCommand(() => SetPageAsync("Reset"));
            CancelPasswordCommand = new AsyncRelayCommand(() => SetPageAsync("Login"));
            SubmitResetCommand = new DebounceRelayCommand(SubmitResetAsync);
            CheckRequestResetCommand = new DebounceRelayCommand(CheckRequestResetAsync);
            CancelRequestResetCommand = new DebounceRelayCommand(CancelRequestResetAsync);
        }

        public override Task OnNavigatedToAsync(System.Collections.Generic.Dictionary<string, string> parameters)
        {
            ClientId = ClientId ?? Manager.User?.ClientId;
            Username = Username ?? Manager.User?.Username;
            Password = null;
            IsLoggedIn = false;
            return Task.CompletedTask;
        }

        public string ClientId { get => _clientId; set => SetProperty(ref _clientId, value); }

        public string Username { get => _username; set => SetProperty(ref _username, value); }

        public string Password { get => _password; set => SetProperty(ref _password, value); }

        /// <summary>
        /// True once the login has gone through; the fields are then read-only.
        /// </summary>
        public bool IsLoggedIn { get => _isLoggedIn; set => SetProperty(ref _isLoggedIn, value); }

        /// <summary>
        /// The part of the page in use: "Login", or "Reset" for the password reset.
        /// </summary>
        public string Page { get => _page; set => SetProperty(ref _page, value); }

        public string ResetRequestReason { get => _resetRequestReason; set => SetProperty(ref _resetRequestReason, value); }

        /// <summary>
        /// The reset request sent from this page, as the server last answered it.
        /// </summary>
        public ResetRequest ResetRequest { get => _resetRequest; set => SetProperty(ref _resetRequest, value); }

        public ICommand LoginCommand { get; }

        public ICommand LoadConfigurationPackageCommand { get; }

        public ICommand ResetLoginPasswordCommand { get; }

        public ICommand CancelPasswordCommand { get; }

        public ICommand SubmitResetCommand { get; }

        public ICommand CheckRequestResetCommand { get; }

        public ICommand CancelRequestResetCommand { get; }

        async Task LoginAsync()
        {
            try
            {
                using (Manager.BeginBusy())
                {
                    await Manager.LoginAsync(ClientId, Username, Password, null);
                }
                IsLoggedIn = true;
                await Manager.LoadMessageManagerAsync(false);
            }
            catch (UnauthorisedException ex)
            {
                Manager.Log(ex, "Login failed");
                await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.InvalidCredentials");
            }
            catch (Exception ex)
            {
                Manager.Log(ex, "Login failed");
                await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.LoginFailed");
            }
        }

        /// <summary>
        /// Loads the branding again, as it stands in the settings.
        /// </summary>
        Task LoadConfigurationPackageAsync()
        {
            Manager.ReloadBranding();
            return Task.CompletedTask;
        }

        Task SetPageAsync(string page)
        {
            Page = page;
            return Task.CompletedTask;
        }

        async Task SubmitResetAsync()
        {
            await SendResetRequestAsync(async () => ResetRequest = await Manager.Client.CreateResetRequestAsync(ClientId, Username, ResetRequestReason));
        }

        async Task CheckRequestResetAsync()
        {
            if (ResetRequest != null)
            {
                await SendResetRequestAsync(async () => ResetRequest = await Manager.Client.CheckResetRequestAsync(ClientId, ResetRequest.Id));
            }
        }

        async Task CancelRequestResetAsync()
        {
            if (ResetRequest != null)
            {
                await SendResetRequestAsync(async () =>
                {
                    await Manager.Client.CancelResetRequestAsync(ClientId, ResetRequest.Id);
                    ResetRequest = null;
                });
            }
        }

        /// <summary>
        /// A reset request the server does not take is reported and leaves the page as it was.
        /// </summary>
        async Task SendResetRequestAsync(Func<Task> send)
        {
            try
            {
                using (Manager.BeginBusy())
                {
                    await send();
                }
            }
            catch (Exception ex)
            {
                Manager.Log(ex, "Reset request failed");
                await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.ResetFailed");
            }
        }
    }
}
