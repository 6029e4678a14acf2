/*
 * Resource dictionary whose entries come from paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
    [Core.Expose(typeof(ResourceDictionary), true)]
    public partial class Label : ResourceDictionary
    {
        public Label()
        {
            // Without this call, the dictionary stays empty.
            InitializeComponent();
        }
    }
}
