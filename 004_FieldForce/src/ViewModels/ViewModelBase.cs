using System.Collections.Generic;
using System.Threading.Tasks;
using FieldForce.Core;

namespace FieldForce.ViewModels
{
    /// <summary>
    /// Base of the page view models; the Manager calls the navigation hooks as pages come and go.
    /// </summary>
    public abstract class ViewModelBase : NotifyBase
    {
        protected ViewModelBase(Manager manager)
        {
            Manager = manager;
        }

        public Manager Manager { get; }

        /// <summary>
        /// The page has been shown, with the parameters it was navigated to with.
        /// </summary>
        public virtual Task OnNavigatedToAsync(Dictionary<string, string> parameters)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The page has been left; isDisposing when it is gone for good rather than covered.
        /// </summary>
        public virtual void OnNavigatedAway(bool isDisposing)
        {
        }

        /// <summary>
        /// The page is shown again after the page above it was closed.
        /// </summary>
        public virtual void OnNavigatedBack()
        {
        }
    }
}
