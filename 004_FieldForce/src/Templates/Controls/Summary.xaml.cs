/*
 * Resource dictionary whose entries are loaded from its paired XAML file at construction.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class Summary : ResourceDictionary
    {
        public Summary()
        {
            InitializeComponent();
        }
	}
}
