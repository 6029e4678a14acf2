/*
 * Resource dictionary whose entries come from its paired XAML markup.
 */
using Xamarin.Forms;

using FieldForce.Core;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class HorizontalLayout : ResourceDictionary
    {
        public HorizontalLayout()
        {
            // Loads the markup's resources into this dictionary; skipping it leaves them
            // undefined.
            InitializeComponent();
        }
    }
}
