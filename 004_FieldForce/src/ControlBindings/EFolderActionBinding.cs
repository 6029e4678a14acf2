/*
 * Abstract root for action bindings, mirroring the control side. Load resolves a binding by the
 * action's runtime type name, falls back to SimpleEFolderActionBinding on null, then initialises
 * it with the hub.
 */
using FieldForce.EFolderActions;
using FieldForce.Core;

namespace FieldForce.ControlBindings
{
	public abstract class EFolderActionBinding
	{
		public abstract System.Collections.Generic.IEnumerable<FieldForce.Templates.Template> ProcessTemplates();

		public static EFolderActionBinding Load(EFolderActionBindingHub controlBindingHub, EFolderAction control)
		{
			var binding = Container.Resolve<EFolderActionBinding>(control.GetType().Name) ?? new SimpleEFolderActionBinding();

			binding.Initialise(controlBindingHub, control);
			return binding;
		}

		public abstract void Initialise(EFolderActionBindingHub eFolderActionBindingHub, EFolderAction eFolderAction);
	}
}
