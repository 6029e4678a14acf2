/*
 * Code-behind whose constructor only loads the view's XAML-declared controls.
 */
using FieldForce.Core;
using Xamarin.Forms.Xaml;

namespace FieldForce.Views
{
	public partial class Store : ViewBase
	{
		public Store()
		{
			InitializeComponent();
		}
	}
}
