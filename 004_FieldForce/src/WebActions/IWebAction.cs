using FieldForce.Managers;
using FieldForce.Model.Web;
using System.Threading.Tasks;

namespace FieldForce.WebActions
{
    /// <summary>
    /// A method a web page can call, registered under its name; WebManager sends the response to
    /// the page.
    /// </summary>
    public interface IWebAction
    {
        Task<ScriptResponse> InvokeAsync(WebManager webManager, ScriptModel scriptModel);
    }
}
