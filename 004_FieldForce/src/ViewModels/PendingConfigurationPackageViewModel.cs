/*
 * Keeps a waiting page open until the configuration package named in the navigation parameters
 * resolves to a version, then navigates back. Each check either leaves the page at once or
 * subscribes to the manager's package collection. The first change to that collection unsubscribes
 * the handler and schedules another check on the main thread. The check repeats this way until the
 * package resolves.
 */
using FieldForce.Core;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Specialized;
using static System.Diagnostics.Debug;
using static FieldForce.Core.Extensions;

namespace FieldForce.ViewModels
{

    [Expose(IsSingleton = true)]
    public class PendingConfigurationPackageViewModel : ViewModelBase
    {
        protected PendingConfigurationPackageViewModel(Manager manager) : base(manager)
        {
        }

        public override async Task OnNavigatedToAsync(Dictionary<string, string> parameters)
        {
            RequiredConfigurationPackage = parameters.TryGetValue("ConfigurationPackage");
            await CheckConfigurationPackageAsync();
        }

        public string RequiredConfigurationPackage { get; set; }

        public async Task CheckConfigurationPackageAsync()
        {
            // A non-null result means a version of the required package is now available, so the
            // page has nothing left to wait for.
            if(Manager.ResolveConfigurationPackageVersion(RequiredConfigurationPackage, null) is not null)
            {
                await Manager.NavigateBackAsync();
            }
            else
            {
                // Only the first change after this subscription is handled, because the handler
                // removes itself before checking again.
                Manager.ConfigurationPackages.CollectionChanged += OnConfigurationPackageDownloaded;
            }
        }

        private void OnConfigurationPackageDownloaded(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removing the handler before the recheck means a still-missing package subscribes
            // exactly once more, so handlers do not stack up across changes.
            Manager.ConfigurationPackages.CollectionChanged -= OnConfigurationPackageDownloaded;
            // The recheck may navigate, so it is run on the main thread whichever thread raised
            // the change event.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                await CheckConfigurationPackageAsync();
            });
        }
    }

}
