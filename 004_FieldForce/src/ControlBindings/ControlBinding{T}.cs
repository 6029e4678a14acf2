/*
 * Typed base for control bindings: it stores the hub and the control, forwards the control's
 * PropertyChanged to an overridable name-based handler, and detaches that handler on Dispose.
 */
using FieldForce.Controls;
using FieldForce.Core;

namespace FieldForce.ControlBindings
{
	public abstract class ControlBinding<T>:ControlBinding where T:Control
	{
		public ControlBindingHub ControlBindingHub { get; set; }

		public T Control { get; set; }

		public override void Initialise(ControlBindingHub controlBindingHub, Control control)
		{
			ControlBindingHub = controlBindingHub;

			// Throws InvalidCastException when the registered binding's T doesn't fit the control.
			Control = (T)control;

			Control.PropertyChanged += OnPropertyChanged;

			// The hook runs after Control is set and subscribed, so overrides can read Control.
			Initialise();
		}

		public override void Dispose()
		{
			Control.PropertyChanged -= OnPropertyChanged;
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
