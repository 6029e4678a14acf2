/*
 * Holds a resource dictionary whose entries are loaded from its paired XAML markup.
 */
using Xamarin.Forms;

namespace FieldForce.Templates.MessageProcessorMenus
{
    public partial class WebServerMessageProcessor : ResourceDictionary
    {
        public WebServerMessageProcessor()
        {
            // Loads the resources declared in the XAML markup into this dictionary.
            InitializeComponent();
        }
    }
}
