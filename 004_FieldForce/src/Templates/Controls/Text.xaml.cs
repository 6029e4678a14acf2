/*
 * Resource dictionary filled from its paired XAML file when an instance is created.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class Text : ResourceDictionary
    {
        public Text()
        {
            InitializeComponent();
        }
	}
}
