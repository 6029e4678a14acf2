/*
 * Resource dictionary whose contents are read from its paired XAML file when constructed.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class Spacer : ResourceDictionary
    {
        public Spacer()
        {
            InitializeComponent();
        }
    }
}
