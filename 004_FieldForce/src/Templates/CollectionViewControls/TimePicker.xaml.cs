/*
 * A resource dictionary whose entries are defined in its paired XAML file and loaded when an
 * instance is constructed.
 */
using FieldForce.Controls;
using FieldForce.XamlControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.Core;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVTimePicker", true)]
    public partial class TimePicker : ResourceDictionary
    {
        public TimePicker()
        {
            // Loads the XAML-defined resources; without this call the new dictionary would hold no
            // entries.
            InitializeComponent();
        }
    }
}
