/*
 * Defines a resource dictionary whose entries come from its paired XAML file and are loaded in the
 * constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.ControlBindings;
using FieldForce.Core;
using FieldForce.Model;

namespace FieldForce.Templates.CollectionViewControls
{
	[Expose( typeof( ResourceDictionary ), "CVTransferView_Sending", true )]
	public partial class TransferView_Sending : ResourceDictionary
	{
		#region Constructors

		public TransferView_Sending()
		{
			// Loads the entries declared in XAML; without this call the dictionary stays empty.
			InitializeComponent();
		}
		#endregion
	}
}
