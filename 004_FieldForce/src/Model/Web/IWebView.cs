using System.Threading.Tasks;

namespace FieldForce.Model.Web
{
    /// <summary>
    /// The platform's web view showing a page: it calls the page's script functions and loads the
    /// page again.
    /// </summary>
    public interface IWebView
    {
        /// <summary>
        /// Calls the page's function with the arguments, each passed as a string.
        /// </summary>
        void InvokeScript(string scriptName, params string[] arguments);

        Task ResetAsync();
    }
}
