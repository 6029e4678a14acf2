/*
 * Defines a resource dictionary whose contents are declared in its paired XAML and loaded when it
 * is constructed.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVVehicleTyres", true)]
    public partial class VehicleTyres : ResourceDictionary
    {
        public VehicleTyres()
        {
            // The dictionary stays empty until this loads the paired XAML, so it must run first in
            // the constructor.
            InitializeComponent();
        }
    }
}
