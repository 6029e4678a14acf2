using FieldForce.Model.Header;
using FieldForce.ViewModels;
using FieldForce.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [Core.Expose(typeof(ResourceDictionary), "CVHorizontalItems", true)]
    [XamlFilePath("Templates\\CollectionViewControls\\HorizontalItems.xaml")]
    public partial class HorizontalItems : ResourceDictionary
    {
      
    }
}
