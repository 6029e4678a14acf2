using FieldForce.Core;
using FieldForce.Managers;
using FieldForce.Model.Web;
using System.Threading.Tasks;

namespace FieldForce.WebActions
{
    [Expose(typeof(IWebAction))]
    public class LockStartScan : IWebAction
    {
        public LockStartScan(LockManager lockManager)
        {
            LockManager = lockManager;
        }

        private LockManager LockManager { get; }

        /// <summary>
        /// Signs in at the lock cloud with the page's CompanyCode, CompanyLicence, HotelCode,
        /// HotelName, HotelKeyCode and EmailAddress (the keys kept from the last time serve while
        /// they are that email's), then scans; a failed sign-in is the reply and nothing scans.
        /// </summary>
        public async Task<ScriptResponse> InvokeAsync(WebManager webManager, ScriptModel scriptModel)
        {
            // Callback names are stored on the view model so lock connect and disconnect events
            // reach the page; if a parameter is missing, onLockConnected or onLockDisconnected is
            // used.
            webManager.ViewModel.OnLockConnectedCallback = scriptModel.Parameters.TryGetValue("LockConnectedCallback") ?? "onLockConnected";
            webManager.ViewModel.OnLockDisconnectedCallback = scriptModel.Parameters.TryGetValue("LockDisconnectedCallback") ?? "onLockDisconnected";
            LockManager.LockDevicesUpdated -= webManager.OnLockDevicesUpdated;
            LockManager.LockDevicesUpdated += webManager.OnLockDevicesUpdated;

            var parameters = scriptModel.Parameters;
            var result = await LockManager.InitialiseAsync(parameters.TryGetValue("CompanyCode"), parameters.TryGetValue("CompanyLicence"), parameters.TryGetValue("HotelCode"),
                parameters.TryGetValue("HotelName"), parameters.TryGetValue("HotelKeyCode"), parameters.TryGetValue("EmailAddress"));
            if (!result.IsSuccess)
            {
                return ScriptResponse.CreateFailure(result.Message);
            }

            LockManager.StartScan();
            // Success is returned right away; nothing here waits for a lock to be found.
            return ScriptResponse.CreateSuccess();
        }
    }
}
