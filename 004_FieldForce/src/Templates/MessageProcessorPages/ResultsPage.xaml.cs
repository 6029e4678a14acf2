/*
 * Resource dictionary whose contents are defined in its paired XAML markup.
 */
using FieldForce.Core;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace FieldForce.Templates.MessageProcessorPages
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    [Expose(typeof(ResourceDictionary), true)]
    public partial class ResultsPage : ResourceDictionary
    {
        public ResultsPage()
        {
            // Fills the dictionary by parsing the markup at runtime.
            InitializeComponent();
        }
    }
}
