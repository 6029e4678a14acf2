/*
 * Backs a XAML resource dictionary, filled with its resources on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [FieldForce.Core.Expose(typeof(ResourceDictionary), "CVDataGrid", false)]
    public partial class DataGrid : ResourceDictionary
    {
        public DataGrid()
        {
            // Loads the paired XAML; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}
