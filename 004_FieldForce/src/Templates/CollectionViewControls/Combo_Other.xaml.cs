/*
 * Resource dictionary filled from its paired XAML, tagged with Expose and the name
 * "CVCombo_Other".
 */
using FieldForce.ControlBindings;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace FieldForce.Templates.CollectionViewControls
{
  [Expose(typeof(ResourceDictionary), "CVCombo_Other", true)]
  public partial class Combo_Other : ResourceDictionary
  {
    public Combo_Other()
    {
      // Loads the XAML-defined resources; without this call the dictionary stays empty.
      this.InitializeComponent();
    }
	}
}
