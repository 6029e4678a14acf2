/*
 * Provides a resource dictionary whose entries come from the XAML markup paired with this class.
 */
using Xamarin.Forms;

namespace FieldForce.Templates.MessageProcessorMenus
{
    public partial class ItemsMessageProcessor : ResourceDictionary
    {
        public ItemsMessageProcessor()
        {
            InitializeComponent();
        }
    }
}
