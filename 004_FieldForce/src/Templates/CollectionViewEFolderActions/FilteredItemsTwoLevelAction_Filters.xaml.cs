/*
 * Defines a Xamarin.Forms resource dictionary whose entries come from its paired XAML markup,
 * loaded when an instance is constructed.
 */
namespace FieldForce.Templates.CollectionViewEFolderActions
{
    [FieldForce.Core.ExposeAttribute(typeof(global::Xamarin.Forms.ResourceDictionary), "CVFilteredItemsTwoLevelAction_Filters", true)]
    public partial class FilteredItemsTwoLevelAction_Filters : global::Xamarin.Forms.ResourceDictionary
    {
        
        public FilteredItemsTwoLevelAction_Filters()
        {
            // Loads the paired XAML resources into this dictionary; without this call it would
            // stay empty.
            this.InitializeComponent();
        }
    }
}
