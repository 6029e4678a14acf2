/*
 * Resource dictionary whose entries are declared in its paired XAML file.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
    [Core.Expose(typeof(ResourceDictionary), true)]
    public partial class MessageGenerator : ResourceDictionary
    {
        public MessageGenerator()
        {
            // Reads those declarations into this dictionary.
            InitializeComponent();
        }
    }
}
