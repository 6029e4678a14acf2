/*
 * Backs a resource dictionary whose XAML is parsed at runtime rather than compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FieldForce.Core;
using FieldForce.XamlControls;

namespace FieldForce.Templates.Controls {
  [ XamlCompilation( XamlCompilationOptions.Skip ), Expose( typeof( ResourceDictionary ), true ) ]
  public partial class DamageCheck: ResourceDictionary {
    /// <summary>
    /// Markup errors surface here at runtime.
    /// </summary>
    public DamageCheck() => InitializeComponent();
  }
}
