/*
 * Backs a resource dictionary filled from its XAML markup on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.Controls {
  public partial class DataItem: ResourceDictionary {
    public DataItem() => InitializeComponent();
  }
}
