/*
 * Holds resources defined in the paired XAML markup and loads them into itself when an instance is
 * constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.Core;
using FieldForce.XamlControls;
using FieldForce.Controls;
using FieldForce.ControlBindings;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVDamageCheck", true)]
    public partial class DamageCheck : ResourceDictionary
    {
        public DamageCheck()
        {
            // Fills this dictionary from the XAML; the constructor adds nothing else, so without
            // this call it stays empty.
            InitializeComponent();
        }
    }
}
