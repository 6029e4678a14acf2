/*
 * Backs a resource dictionary whose entries are built from its XAML markup when it is constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FieldForce.Core;
using FieldForce.Effects;
using FieldForce.XamlControls;

namespace FieldForce.Templates.Controls {
  [ Expose( typeof( ResourceDictionary ), true ) ]
  public partial class DataGrid: ResourceDictionary {
    public DataGrid() => InitializeComponent();
  }
}
