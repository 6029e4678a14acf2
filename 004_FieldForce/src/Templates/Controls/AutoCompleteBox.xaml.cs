/*
 * A ResourceDictionary whose entries come from its paired XAML file.
 */
using FieldForce.Core;

using Xamarin.Forms;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class AutoCompleteBox : ResourceDictionary
    {
        public AutoCompleteBox()
        {
            // Fills this dictionary with the resources declared in that XAML.
            InitializeComponent();
        }
    }
}
