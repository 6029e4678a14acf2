/*
 * Xamarin.Forms page deriving from ViewBase whose constructor only builds the controls declared in
 * its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FieldForce.Model.Web;
using FieldForce.ViewModels;
using FieldForce.XamlControls;

namespace FieldForce.Views
{
	public partial class MessageManagerWeb : ViewBase
	{
        public MessageManagerWeb ()
        {
            InitializeComponent ();
        }
    }
}
