/*
 * A resource dictionary whose entries come from its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.Core;

namespace FieldForce.Templates.Controls
{
    [Expose(typeof(ResourceDictionary), true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemsViewer : ResourceDictionary
    {
        public ItemsViewer()
        {
            // Fills this dictionary from the XAML; without this call it stays empty.
            InitializeComponent();
        }
    }
}
