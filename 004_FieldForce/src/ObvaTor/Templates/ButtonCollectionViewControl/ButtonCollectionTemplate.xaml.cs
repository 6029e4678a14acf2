/*
 * Click handler for the button template that briefly marks the sender as a button. This makes the
 * touch effect's end step compare against full opacity, and the mark is cleared afterwards.
 */
using ObvaTor.Controls;
using ObvaTor.Core;
using ObvaTor.Effects;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ObvaTor.Templates.ButtonCollectionViewControl;

[Expose (typeof (ResourceDictionary), "BCButton", true)]
public partial class ButtonCollectionTemplate : ResourceDictionary
{
	public ButtonCollectionTemplate () => InitializeComponent ();

	async void ContentButton_Clicked (object sender, System.EventArgs e)
	{
		if (sender is not VisualElement element) return;
		// OnTouchEnd reads IsButton, so the flag must be set before that call.
		OpacityTouchEffect.SetIsButton (element, true);
		OpacityTouchEffect.OnTouchEnd (element);
		await Task.Delay (100);  // short delay for visual feedback.
		OpacityTouchEffect.SetIsButton (element, false);
	}
}
