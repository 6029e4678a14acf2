/*
 * Code-behind for a XAML view whose markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AutoLaunchMessageManager : ViewBase
	{
        public AutoLaunchMessageManager()
		{
            // Creates the controls declared in the markup.
            InitializeComponent();
		}
	}
}
