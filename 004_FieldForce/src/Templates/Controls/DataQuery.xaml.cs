/*
 * Two resource dictionaries whose contents are declared in their paired XAML files; each
 * constructor only loads that XAML.
 */
using FieldForce.Data;
using FieldForce.XamlControls;
using Xamarin.Forms;
using FieldForce;


namespace FieldForce.Templates.Controls
{
	[Core.Expose(typeof(ResourceDictionary), true)]
	public partial class DataQuery : ResourceDictionary
	{
		public DataQuery()
		{
			// Fills the dictionary from its XAML; without this call it stays empty.
			InitializeComponent();
		}
	}
    
	[Core.Expose(typeof(ResourceDictionary), true)]
	public partial class DataQuerySearch : ResourceDictionary
	{
		public DataQuerySearch()
		{
			InitializeComponent();
		}
	}
}
