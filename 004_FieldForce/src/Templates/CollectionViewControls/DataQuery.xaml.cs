/*
 * Resource dictionary whose entries come from its paired XAML, tagged by Expose with the name
 * CVDataQuery.
 */
using FieldForce.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.Templates.CollectionViewControls
{
    [Expose(typeof(ResourceDictionary), "CVDataQuery", true)]
    public partial class DataQuery : Xamarin.Forms.ResourceDictionary
    {
        public DataQuery() {
            // Loads the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
	}
}
