/*
 * Code-behind for a XAML-defined resource dictionary, marked with ExposeAttribute under the name
 * CVItems.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.Core;

namespace FieldForce.Templates.CollectionViewControls
{
    [ExposeAttribute(typeof(Xamarin.Forms.ResourceDictionary), "CVItems", true)]
    public partial class Items : Xamarin.Forms.ResourceDictionary
    {
        public Items()
        {
            // Loads the paired XAML markup, filling this dictionary with its resources; without it
            // the dictionary stays empty.
            InitializeComponent();
        }
    }
}
