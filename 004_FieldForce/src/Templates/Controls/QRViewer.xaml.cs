/*
 * A Xamarin.Forms resource dictionary that fills itself from its paired XAML when constructed.
 */
using FieldForce.Core;
using Xamarin.Forms;

namespace FieldForce.Templates.Controls
{
	[Expose(typeof(ResourceDictionary), true)]
	public partial class QRViewer : ResourceDictionary
	{
		public QRViewer()
		{
			InitializeComponent();
		}
	}
}
