/*
 * Builds a resource dictionary from its XAML markup and tags it with Expose under the
 * ResourceDictionary type and the key "EFolderMessageProcessor-Menu".
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.MessageProcessorMenus
{
    [Expose(typeof(ResourceDictionary), "EFolderMessageProcessor-Menu", true)]
    public partial class EFolderMessageProcessor : ResourceDictionary
    {
        public EFolderMessageProcessor()
        {
            InitializeComponent();
        }
    }
}
