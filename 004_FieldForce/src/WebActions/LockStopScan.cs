/*
 * Stops the lock manager's device scan when the page asks, replying with success once StopScan
 * returns and taking no parameters.
 */
using FieldForce.Core;
using FieldForce.Managers;
using FieldForce.Model.Web;
using System.Threading.Tasks;

namespace FieldForce.WebActions
{
    [Expose(typeof(IWebAction))]
    public class LockStopScan : IWebAction
    {
        public LockStopScan(LockManager lockManager)
        {
            LockManager = lockManager;
        }

        private LockManager LockManager { get; }

        public Task<ScriptResponse> InvokeAsync(WebManager webManager, ScriptModel scriptModel)
        {
            LockManager.StopScan();
            // Nothing is awaited, so a finished success task is returned directly rather than
            // marking the method async.
            return ScriptResponse.CreateSuccessTask();
        }
    }
}
