using System.Threading.Tasks;

namespace FieldForce.Model.Web
{
    /// <summary>
    /// The reply a web action sends back to the page: whether it worked, what went wrong when it
    /// did not, and the state of the call it answers.
    /// </summary>
    public class ScriptResponse
    {
        public static ScriptResponse CreateSuccess()
        {
            return new ScriptResponse { Success = true };
        }

        public static Task<ScriptResponse> CreateSuccessTask()
        {
            return Task.FromResult(CreateSuccess());
        }

        public static ScriptResponse CreateFailure(string message)
        {
            return new ScriptResponse { Success = false, Message = message };
        }

        public bool Success { get; set; }

        public string Message { get; set; }

        public object State { get; set; }
    }
}
