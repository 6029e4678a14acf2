using FieldForce.Core;
using FieldForce.ViewModels;
using Xamarin.Forms;

namespace FieldForce.Views
{
    /// <summary>
    /// Base of the app's pages. The hardware back button goes through the Manager, so view models
    /// hear that their page was left; on a job it leaves the job's page on show first.
    /// </summary>
    public class ViewBase : ContentPage
    {
        protected override bool OnBackButtonPressed()
        {
            if (BindingContext is MessageProcessorViewModel messageProcessorViewModel)
                messageProcessorViewModel.NavigateBackCommand.Execute(null);
            else
                Container.Resolve<Manager>().NavigateBackAsync();
            return true;
        }
    }
}
