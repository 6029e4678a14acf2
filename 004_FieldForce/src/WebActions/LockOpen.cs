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
            // The matched device's own PhoneKey is passed with it to open the lock.
            await LockManager.OpenAsync(device.PhoneKey, device);

            return ScriptResponse.CreateSuccess();
        }
    }
}
