using FieldForce.Core;
using FieldForce.Model;
using FieldForce.XamlControls;
using Xamarin.Forms;

namespace FieldForce.Templates.CollectionViewControls
{
	/// <summary>The message generator template</summary>
	[Expose(typeof(ResourceDictionary), "CVMessageGenerator", true)]
	public partial class MessageGenerator : ResourceDictionary
	{
		/// <summary>Constructor</summary>
		public MessageGenerator () => InitializeComponent ();
	}
}
