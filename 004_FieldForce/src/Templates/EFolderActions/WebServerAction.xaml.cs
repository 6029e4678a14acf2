/*
 * Defines a XAML-backed resource dictionary whose resources load when an instance is constructed.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.EFolderActions
{
     [Expose(typeof(ResourceDictionary), true)]

    public partial class WebServerAction : ResourceDictionary
    {
        public WebServerAction()
        {
            // Loads the resources declared in the paired XAML markup into this dictionary.
            InitializeComponent();
        }
    }
}
