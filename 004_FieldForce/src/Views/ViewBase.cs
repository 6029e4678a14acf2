using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Views
{
    /// <summary>
    /// Base of the app's pages. The hardware back button goes through the Manager, so view models
    /// hear that their page was left.
    /// </summary>
    public class ViewBase : ContentPage
    {
        protected override bool OnBackButtonPressed()
        {
            Container.Resolve<Manager>().NavigateBackAsync();
            return true;
        }
    }
}
