/*
 * Shows a page that signs in automatically with credentials passed to its constructor as soon as
 * it appears. Appearing triggers LoginAsync, which runs AttemptLoginAsync once and then retries
 * every five seconds until an attempt completes or is cancelled. Each attempt tries offline login
 * when a user is stored, falls back to online login, and falls back to offline login again after a
 * non-credential failure. Rejected credentials and cancellation both lead to the login page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using FieldForce.Core;
using FieldForce.Model;
using FormsService.Rest.Connector;
using Xamarin.Forms;

namespace FieldForce.Views
{
  public partial class AutoLogin : ViewBase
  {
    /// <summary>
    /// Bound status text that LoginAsync sets to tell the user which retry is running.
    /// </summary>
    public static readonly BindableProperty MessageProperty = BindableProperty.Create(
      propertyName: nameof( Message ),
      returnType: typeof( string ),
      declaringType: typeof( AutoLogin ),
      defaultValue: null,
      defaultBindingMode: BindingMode.OneWay
    );

    public AutoLogin( string clientId, string username, string password )
    {
      InitializeComponent();
      ClientId = clientId;
      Username = username;
      Password = password;
      Manager = Container.Resolve<Manager>();
      LoginCommand = new DebounceRelayCommand( LoginAsync );
      Appearing += OnAppearing;
      // The page binds to itself, so Message and LoginCommand resolve against its own properties.
      BindingContext = this;
    }

    string ClientId { get; }

    string Username { get; }

    string Password { get; }

    public Manager Manager { get; }

    private async void OnAppearing( object sender, EventArgs e )
    {
      Manager.Log();
      await LoginAsync();
    }

    public string Message
    {
      get => ( string )GetValue( MessageProperty );
      set => SetValue( MessageProperty, value );
    }

    public ICommand LoginCommand { get; }

    private async Task AttemptLoginAsync()
    {
      try
      {
        Manager.Log( "Logging in using stored credentials" );
        // Offline login is only tried when a stored user exists, and online login runs only if
        // that check is skipped or fails.
        if ( ( Manager.User == null ) || ( !await Manager.LoginOfflineAsync( Password ) ) )
        {
          // The online login runs on a thread-pool thread and is awaited to completion.
          await Task.Run( async () => await Manager.LoginAsync( ClientId, Username, Password, null ) );
        }
        Manager.Log( "Login successful" );
        await Manager.LoadMessageManagerAsync( false );
      }
      catch ( UnauthorisedException ex )
      {
        // Rejected credentials are handled here and not rethrown, so LoginAsync sees a completed
        // attempt and stops retrying.
        Manager.Log( ex, "Login failed" );
        await Manager.DisplayLocalisedAlertAsync( Manager.CurrentLocalisation, "Messages.InvalidCredentials" );
        await Manager.LoadLoginAsync();
      }
      catch ( Exception ex )
      {
        try
        {
          Manager.Log( ex, "Login failed" );
          // After any other failure, such as a lost connection, offline login is the fallback; if
          // it also fails, the rethrown exception makes LoginAsync retry.
          if ( !await Manager.LoginOfflineAsync( Password ) )
          {
            throw new Exception( "Failed to login", ex );
          }
          Manager.Log( "Logged in offline" );
          await Manager.LoadMessageManagerAsync( false );
        }
        catch ( Exception ex2 )
        {
          Manager.Log( ex2, "Login offline failed" );
          throw;
        }
      }
    }

    private async Task LoginAsync()
    {
      try
      {
        // The busy indicator stays up for the whole retry loop and is disposed only when an
        // attempt completes or the login is cancelled.
        using ( Manager.BeginBusy() )
        {
          try
          {
            Manager.Log( "Attempting first login" );
            await AttemptLoginAsync();
          }
          catch ( TaskCanceledException )
          {
            // Cancellation skips the retry loop and reaches the outer handler.
            throw;
          }
          catch ( Exception ex )
          {
            Manager.Log( ex );
            var retryCounter = 0;
            // Every exception from an attempt except cancellation is caught inside the loop,
            // so it only exits when an attempt completes or the login is cancelled.
            while ( true )
            {
              try
              {
                retryCounter++;
                // For example, after the third failed retry this reads "retry attempt 4".
                Message = $"Login attempt failed, retry attempt {retryCounter}. Ensure your device has a connection.";
                Manager.Log( "Attempting retry login" );
                await AttemptLoginAsync();
                break;
              }
              catch ( TaskCanceledException )
              {
                throw;
              }
              catch ( Exception ex2 )
              {
                Manager.Log( ex2 );
              }
              // The delay is reached only after a failed attempt, because success breaks out
              // first.
              await Task.Delay( TimeSpan.FromSeconds( 5 ) );
            }
          }
        }
      }
      catch ( TaskCanceledException )
      {
        Manager.Log( "Cancelled auto login" );
        // A cancelled auto login hands control to the manual login page.
        await Manager.LoadLoginAsync();
      }
      catch ( Exception ex )
      {
        Manager.Log( ex );
      }
    }
  }
}
