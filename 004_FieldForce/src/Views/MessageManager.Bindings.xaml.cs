/*
 * Supplies Xamarin.Forms bindings whose paths resolve against the binding context, for the sort,
 * sync and branding members of the message manager view model.
 */
using FieldForce.ViewModels;
using Xamarin.Forms;
namespace FieldForce.Views
{
	using Binding = Xamarin.Forms.Binding;
	public partial class MessageManager
	{
		/// <summary>
		/// Each read builds a fresh Binding, and nameof keeps the path in step with renames.
		/// </summary>
		private static BindingBase SortCommandBinding => new Binding(nameof(MessageManagerViewModel.SortCommand));

		private static BindingBase SortLabelBinding => new Binding(nameof(MessageManagerViewModel.SortLabel));

		private static BindingBase ManagerBinding => new Binding(nameof(MessageManagerViewModel.Manager));

		/// <summary>
		/// A dotted string path through Manager, which the compiler does not check.
		/// </summary>
		private static BindingBase BrandingBinding => new Binding("Manager.Branding");

		private static BindingBase SyncCommandBinding => new Binding(nameof(MessageManagerViewModel.SyncCommand));

		private static BindingBase SyncBusyBinding => new Binding("Manager.SyncProcessor.IsBusy");

		private static BindingBase SyncLabelBinding => new Binding(nameof(MessageManagerViewModel.SyncLabel));
	}
}
