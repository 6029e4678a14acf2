/*
 * Backs a resource dictionary whose entries come from its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FieldForce.Core;
using FieldForce.Effects;
using FieldForce.XamlControls;

namespace FieldForce.Templates.Controls {
  [ Expose( typeof( ResourceDictionary ), true ) ]
  public partial class Comments: ResourceDictionary {
    /// <summary>
    /// InitializeComponent fills the dictionary, so it is empty before this runs.
    /// </summary>
    public Comments() => InitializeComponent();
  }
}
