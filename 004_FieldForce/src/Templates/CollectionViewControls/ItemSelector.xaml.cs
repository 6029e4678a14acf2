/*
 * A resource dictionary, compiled from its paired XAML at build time, that fills itself when
 * constructed.
 */
using FieldForce.Core;
using FieldForce.Model;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static FieldForce.Controls.ItemSelector;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVItemSelector", true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemSelector : ResourceDictionary
    {
        public ItemSelector()
        {
            // Loads the resources defined in the XAML into this dictionary.
            InitializeComponent();
        }
    }
}
