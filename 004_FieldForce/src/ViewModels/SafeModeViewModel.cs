/*
 * Backs the safe-mode screen. It offers commands to leave safe mode, build and upload a
 * diagnostics archive, open manual login and reset the profile. Each command calls the manager and
 * reports its outcome through localised alerts. Manual login and reset both require the protection
 * password first. Reset also asks for several confirmations before any data is touched.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.ViewModels
{
    [Expose(IsSingleton = true)]
    public class SafeModeViewModel : ViewModelBase
    {
        public SafeModeViewModel(Manager manager) : base(manager)
        {
            // All five commands are wrapped in DebounceRelayCommand rather than a plain relay
            // command.
            ExitSafeModeCommand = new DebounceRelayCommand(ExitSafeModeAsync);
            GenerateArchiveCommand = new DebounceRelayCommand(GenerateArchiveAsync);
            UploadArchiveCommand = new DebounceRelayCommand(UploadArchiveAsync);
            ManualLoginCommand = new DebounceRelayCommand(ManualLogin);
            ResetLoginCommand = new DebounceRelayCommand(ResetLoginAsync);
        }

        #region Exit Safe Mode

        public ICommand ExitSafeModeCommand { get; }

        async Task ExitSafeModeAsync()
        {
            await Manager.LoadInitialNavigationAsync();
        }

        #endregion

        #region Generate Archive

        public ICommand GenerateArchiveCommand { get; }

        async Task GenerateArchiveAsync()
        {
            try
            {
                // The busy indicator is released when the using block ends, even if generation or
                // the alert throws before the catch runs.
                using (Manager.BeginBusy(false))
                {
                    await Manager.GenerateArchiveAsync();
                    await Manager.DisplayAlertAsync(
                        Manager.CurrentLocalisation,
                        "Generated archive successfully");
                }
            }
            catch (Exception se)
            {
                Manager.Log(se);
                await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.FailedToGenerateArchive");
            }
        }

        #endregion

        #region Upload Archive

        public ICommand UploadArchiveCommand { get; }

        async Task UploadArchiveAsync()
        {
            // The whole upload, including its busy state and alert, runs through Task.Run instead
            // of directly on the calling thread.
            await Task.Run(async () =>
            {
                try
                {
                    using (Manager.BeginBusy(false))
                    {
                        // The value returned by the upload is shown in the success message.
                        var response = await Manager.UploadArchiveAsync();
                        await Manager.DisplayAlertAsync(
                            Manager.CurrentLocalisation,
                            $"Uploaded archive {response} successfully");
                    }
                }
                catch (Exception se)
                {
                    // Any failure of the upload or of the success alert is logged and reported
                    // with a localised failure message instead of propagating out of the command.
                    Manager.Log(se);
                    await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.FailedToGenerateArchive");
                }
            });
        }

        #endregion

        #region Manual Login

        public ICommand ManualLoginCommand { get; }

        async Task ManualLogin()
        {
            // A failed or cancelled password check ends the command silently, without opening the
            // login screen.
            if (!await Manager.ValidateProtectionPasswordAsync()) return;
            await Manager.LoadLoginAsync();
        }

        #endregion

        #region Reset Login

        public ICommand ResetLoginCommand { get; }

        async Task ResetLoginAsync()
        {
            try
            {
                if (!await Manager.ValidateProtectionPasswordAsync()) return;
                // When uploads are still pending, e.g. a counter of 3, the user is first warned
                // with that count passed to the localised message. Answering No cancels the reset
                // before the two general confirmations.
                var counter = Manager.FetchPendingUploadCounter();
                if (counter > 0)
                {
                    if (!await Manager.DisplayLocalisedQueryAsync(Manager.CurrentLocalisation, "Messages.ProfileResetPendingUploads", "Messages.Yes", "Messages.No", counter))
                        return;
                }
                // Two separate confirmations follow, and a No at either one stops the reset with
                // nothing changed.
                if (!await Manager.DisplayLocalisedQueryAsync(Manager.CurrentLocalisation, "Messages.ProfileReset", "Messages.Yes", "Messages.No"))
                    return;

                if (!await Manager.DisplayLocalisedQueryAsync(Manager.CurrentLocalisation, "Messages.ProfileResetConfirm", "Messages.Yes", "Messages.No"))
                    return;

                // Only the reset itself runs under the busy indicator, so the confirmation dialogs
                // above are shown without it.
                using (Manager.BeginBusy(false))
                {
                    try
                    {
                        Manager.Log();
                        await Manager.ResetProfileAsync();
                        Manager.Log("Reset login");
                    }
                    catch (Exception ex)
                    {
                        // A reset failure is reported here and not rethrown. The outer catch
                        // therefore only sees failures from the password check, the counter or the
                        // dialogs.
                        await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.ResetFailed");
                        Manager.Log(ex, "Reset login failed");
                    }
                }
            }
            catch (Exception se)
            {
                Manager.Log(se);
                await Manager.DisplayLocalisedAlertAsync(Manager.CurrentLocalisation, "Messages.ResetFailed");
            }
        }

        #endregion
    }
}
