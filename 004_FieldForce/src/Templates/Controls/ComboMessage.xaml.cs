/*
 * Resource dictionary whose entries come from its XAML markup, compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.XamlControls;
using FieldForce.Core;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComboMessage : ResourceDictionary
    {
        public ComboMessage()
        {
            // Loads the XAML-defined resources into this dictionary; skipping it leaves the
            // dictionary empty.
            InitializeComponent();
        }
    }
}
