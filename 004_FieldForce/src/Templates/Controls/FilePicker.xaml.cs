/*
 * Code-behind for a resource dictionary whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Core.Expose(typeof(ResourceDictionary), true)]
    public partial class FilePicker : ResourceDictionary
    {
        public FilePicker()
        {
            // Fills this dictionary with the resources declared in its paired XAML.
            InitializeComponent();
        }
    }
}
