using FieldForce.Core;
using FieldForce.Managers;
using FieldForce.Model.Web;
using System.Linq;
using System.Threading.Tasks;

namespace FieldForce.WebActions
{
    [Expose(typeof(IWebAction))]
    public class LockOpen : IWebAction
    {
        public LockOpen(LockManager lockManager)
        {
            LockManager = lockManager;
        }

        private LockManager LockManager { get; }

        public async Task<ScriptResponse> InvokeAsync(WebManager webManager, ScriptModel scriptModel)
        {
            var deviceId = scriptModel.Parameters.TryGetValue("DeviceId");
            // The page's DeviceId parameter is matched against each lock's Name; if several locks
            // share a name, the first one in LockDevices is used.
            var device = LockManager.LockDevices.FirstOrDefault(d => d.Name == deviceId);
            if (device == null)
            {
                return ScriptResponse.CreateFailure($"Lock {deviceId} is not in range or has no key");
            }
            // The matched device's own PhoneKey is passed with it to open the lock; the page is
            // told whether the lock opened, or why it refused.
            var result = await LockManager.OpenAsync(device.PhoneKey, device);

            return result.IsSuccess ? ScriptResponse.CreateSuccess() : ScriptResponse.CreateFailure(result.Message);
        }
    }
}
