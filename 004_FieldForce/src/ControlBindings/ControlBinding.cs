/*
 * Abstract root for all control bindings: Load picks a binding type by the control's runtime type
 * name and initialises it against the hub.
 */
using System;
using FieldForce.Controls;
using FieldForce.Core;

namespace FieldForce.ControlBindings
{
	public abstract class ControlBinding:IDisposable
	{
		public abstract System.Collections.Generic.IEnumerable<FieldForce.Templates.Template> ProcessTemplates();

		public static ControlBinding Load(ControlBindingHub controlBindingHub, Control control)
		{
			// When the container yields null for the type name, a new SimpleBinding is used
			// instead.
			var binding = Container.Resolve<ControlBinding>(control.GetType().Name) ?? new SimpleBinding();

			binding.Initialise(controlBindingHub, control);
			return binding;
		}

		public abstract void Initialise(ControlBindingHub controlBindingHub, Control control);

		public abstract void Dispose();
	}
}
