namespace FieldForce.Templates.EFolderActions {
    
    
    [global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), true)]
    public partial class GroupedItems : global::Xamarin.Forms.ResourceDictionary {
        
        public GroupedItems() {
            this.InitializeComponent();
        }
    }
}
