/*
 * Typed base for action bindings: Initialise stores the hub and the cast action, subscribes to the
 * action's PropertyChanged, then calls the parameterless hook. The private handler forwards the
 * property name to the overridable OnPropertyChanged.
 */
using FieldForce.Core;
using FieldForce.EFolderActions;
using FieldForce.Templates;
using FieldForce.XamlControls.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FieldForce.ControlBindings
{
	public abstract class EFolderActionBinding<T>:EFolderActionBinding where T:EFolderAction
	{
		public EFolderActionBindingHub EFolderActionBindingHub { get; set; }

		public T EFolderAction { get; set; }

		public override void Initialise(EFolderActionBindingHub eFolderActionBindingHub, EFolderAction eFolderAction)
		{
			EFolderActionBindingHub = eFolderActionBindingHub;

			// A registration whose T doesn't fit the action throws InvalidCastException here.
			EFolderAction = (T)eFolderAction;

			EFolderAction.PropertyChanged += OnPropertyChanged;

			Initialise();
		}

		void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			OnPropertyChanged(e.PropertyName);
		}

		public virtual void OnPropertyChanged(string propertyName)
		{

		}

		public virtual void Initialise()
		{
			
		}
	}
}
