/*
 * Code-behind for a resource dictionary whose contents are defined in XAML.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class TimePicker : ResourceDictionary
    {
        public TimePicker()
        {
            // Fills this dictionary with the entries declared in the paired markup.
            InitializeComponent();
        }
    }
}
