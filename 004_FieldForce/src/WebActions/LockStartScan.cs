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

        public Task<ScriptResponse> InvokeAsync(WebManager webManager, ScriptModel scriptModel)
        {
            LockManager.StartScan();

            // Callback names are stored on the view model so lock connect and disconnect events
            // reach the page; if a parameter is missing, onLockConnected or onLockDisconnected is
            // used.
            webManager.ViewModel.OnLockConnectedCallback = scriptModel.Parameters.TryGetValue("LockConnectedCallback") ?? "onLockConnected";
            webManager.ViewModel.OnLockDisconnectedCallback = scriptModel.Parameters.TryGetValue("LockDisconnectedCallback") ?? "onLockDisconnected";
            // Success is returned right away; nothing here waits for a lock to be found.
            return ScriptResponse.CreateSuccessTask();
        }
    }
}
