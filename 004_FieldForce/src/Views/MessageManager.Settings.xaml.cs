using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldForce.ViewModels;
using FieldForce.Model;

namespace FieldForce.Views
{
	/// <summary>
	/// View displaying all messages.
	/// </summary>
	public partial class MessageManager : ViewBase
	{
		/// <summary>
		/// Refreshes the view when one of its settings changes.
		/// </summary>
		/// <param name="bindable">The MessageManager instance.</param>
		/// <param name="value">The new value.</param>
		public static void SettingsChanged(BindableObject bindable, object value)
		{
			// The type test makes calls for any other bindable object do nothing, so only
			// MessageManager instances are refreshed and a mismatched owner causes no cast
			// failure.
			if (bindable is MessageManager setting)
				setting.RefreshView();
		}

		/// <summary>
		/// Builds the page again, so it takes up the changed settings.
		/// </summary>
		void RefreshView() => InitializeComponent();
	}
}
