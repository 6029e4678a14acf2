/*
 * Provides a resource dictionary whose entries come from the XAML markup paired with this class.
 */
using Xamarin.Forms;

namespace FieldForce.Templates.MessageProcessorMenus
{
    public partial class FormMessageProcessor : ResourceDictionary
    {
        public FormMessageProcessor()
        {
            InitializeComponent();
        }
    }
}
