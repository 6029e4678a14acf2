/*
 * A XAML-compiled resource dictionary, exposed through the Expose attribute under the key
 * "CVAddressLookup".
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
  [Expose(typeof(ResourceDictionary), "CVAddressLookup", true)]
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class AddressLookup : ResourceDictionary
  {
    public AddressLookup()
    {
      // Loads the resources declared in the paired XAML; without this call the dictionary stays
      // empty.
      InitializeComponent();
    }
  }
}
