/*
 * Shows the splash screen and, after the manager's splash delay, moves on to the initial
 * navigation unless the user has asked for safe mode. The two paths race through a shared async
 * lock and two flags. Each path sets its own flag under the lock before reading the other's, so
 * whichever takes the lock first proceeds and the other returns.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.ViewModels
{
    [Expose(IsSingleton = true)]
    public class SplashViewModel : ViewModelBase
    {
        bool _enterSafeMode;
        bool _enterNavigation;
        readonly AsyncLock _lock = new AsyncLock();

        public SplashViewModel(Manager manager) : base(manager)
        {
            EnterSafeModeCommand = new DebounceRelayCommand(EnterSafeModeAsync);
        }

        public override Task OnNavigatedToAsync(System.Collections.Generic.Dictionary<string, string> parameters)
        {
            // Both flags are cleared on every visit, so an earlier choice does not carry over when
            // the splash is shown again.
            _enterSafeMode = false;
            _enterNavigation = false;
            // Started without awaiting, so navigation to the splash completes at once while the
            // delay runs in the background.
            Task.Run(async () =>
            {
                await Task.Delay(TimeSpan.FromSeconds(Manager.SplashDelay));
                // An early exit outside the lock, which avoids hopping to the main thread when
                // safe mode was already chosen during the delay.
                if (_enterSafeMode) return;
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                    using (await _lock.LockAsync())
                    {
                        _enterNavigation = true;
                        // Checked again under the lock because safe mode may have been requested
                        // between the delay ending and this code running.
                        if (_enterSafeMode) return;
                        await Manager.LoadInitialNavigationAsync();
                    }
                });
            });
            return Task.CompletedTask;
        }

        #region Safe Mode

        public ICommand EnterSafeModeCommand { get; }

        async Task EnterSafeModeAsync()
        {
            using (await _lock.LockAsync())
            {
                _enterSafeMode = true;
                // When the delayed navigation has already claimed the lock and set its flag, the
                // safe-mode request is dropped.
                if (_enterNavigation) return;
                await Manager.LoadSafeModeAsync();
            }
        }

        #endregion
    }
}
