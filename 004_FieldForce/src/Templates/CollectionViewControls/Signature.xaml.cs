/*
 * Resource dictionary whose entries are declared in its paired XAML and loaded when constructed.
 */
using Xamarin.Forms;

using FieldForce.ControlBindings;
using FieldForce.Core;
using FieldForce.Effects;
using FieldForce.XamlControls;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVSignature", true)]
    public partial class Signature : ResourceDictionary
    {
        public Signature()
        {
            // Fills this dictionary from the XAML; without this call it stays empty.
            InitializeComponent();
        }
    }
}
