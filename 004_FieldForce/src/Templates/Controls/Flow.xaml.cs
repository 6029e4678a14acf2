/*
 * Resource dictionary that fills itself from its companion XAML markup when constructed, via the
 * generated InitializeComponent call.
 */
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.XamlControls;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    public partial class Flow : ResourceDictionary
    {
        public Flow()
        {
            InitializeComponent();
        }
    }
}
