/*
 * Declares private fields of the partial MessageManager page for its chrome control, collection
 * view and root stack layout.
 */
using FieldForce.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Views
{
    public partial class MessageManager : ViewBase
    {
        private XamlControls.Chrome Chrome;
        private CollectionView CollectionView;
        private StackLayout Root;
    }
}
