/*
 * Holds a resource dictionary whose entries are loaded from its paired XAML markup.
 */
using Xamarin.Forms;

namespace FieldForce.Templates.MessageProcessorMenus
{
    public partial class AttachmentsMessageProcessor : ResourceDictionary
    {
        public AttachmentsMessageProcessor()
        {
            // Without this call the dictionary stays empty, because the resources declared in the
            // XAML markup are loaded only here.
            InitializeComponent();
        }
    }
}
