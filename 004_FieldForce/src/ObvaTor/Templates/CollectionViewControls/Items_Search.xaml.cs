using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

using ObvaTor.Core;
using ObvaTor.Data;
using ObvaTor.Effects;
using ObvaTor.PageFactory;
using ObvaTor.ServiceModel;
using ObvaTor.Model;
using ObvaTor.Converters;
using ObvaTor.Controls;
using ObvaTor.ControlBindings;
using ObvaTor.XamlControls;

namespace ObvaTor.Templates.CollectionViewControls
{
	[Expose(typeof(ResourceDictionary), "CVItems_Search", true)]
	public partial class Items_Search : ResourceDictionary
	{
		public Items_Search ()
		{
			// Loads the Items_Search data template from the XAML; without this call the dictionary
			// stays empty.
			InitializeComponent ();
		}
	}
}
