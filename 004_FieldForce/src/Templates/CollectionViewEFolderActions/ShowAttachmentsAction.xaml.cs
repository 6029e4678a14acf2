/*
 * Resource dictionary whose contents come from its paired XAML file, compiled at build time and
 * tagged with the name CVShowAttachmentsAction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FieldForce.Core;
using FieldForce.XamlControls;
using FieldForce.ControlBindings;


namespace FieldForce.Templates.CollectionViewEFolderActions
{
    [Expose(typeof(ResourceDictionary), "CVShowAttachmentsAction", true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowAttachmentsAction : ResourceDictionary
    {
        public ShowAttachmentsAction()
        {
            // Loads the resources declared in the paired XAML; without this call the dictionary
            // stays empty.
            InitializeComponent();
        }
    }
}
