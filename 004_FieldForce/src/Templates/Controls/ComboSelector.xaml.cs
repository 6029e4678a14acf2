/*
 * Resource dictionary whose entries come from its paired XAML markup.
 */
namespace FieldForce.Templates.Controls
{
    [global::FieldForce.Core.Expose(typeof(global::Xamarin.Forms.ResourceDictionary), true)]
    public partial class ComboSelector : global::Xamarin.Forms.ResourceDictionary
    {
        public ComboSelector()
        {
            // Without this call the dictionary would stay empty.
            InitializeComponent();
        }
    }
}
