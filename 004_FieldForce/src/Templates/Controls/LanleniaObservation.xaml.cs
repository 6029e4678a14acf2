using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FieldForce.Core;

namespace FieldForce.Templates.Controls
{
	[Expose ( typeof ( ResourceDictionary ), true )]
	public partial class LanleniaObservation : ResourceDictionary
	{
		public LanleniaObservation ( )
		{
			// Loads the XAML; without it the "LanleniaObservation" template never enters this
			// dictionary.
			InitializeComponent ( );
		}
	}
}
