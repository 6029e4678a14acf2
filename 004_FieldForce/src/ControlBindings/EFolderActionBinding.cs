using FieldForce.EFolderActions;
using FieldForce.Core;

namespace FieldForce.ControlBindings
{
	public abstract class EFolderActionBinding
	{
		public abstract System.Collections.Generic.IEnumerable<FieldForce.Templates.Template> ProcessTemplates();

		/// <summary>
		/// Resolves by the action's runtime type name. If nothing is registered, it falls back to
		/// SimpleEFolderActionBinding.
		/// </summary>
		public static EFolderActionBinding Load(EFolderActionBindingHub controlBindingHub, EFolderAction control)
		{
			var a = Container.Resolve<EFolderActionBinding>(control.GetType().Name) ?? new SimpleEFolderActionBinding();

			a.Initialise(controlBindingHub, control);
			return a;
		}

		public abstract void Initialise(EFolderActionBindingHub eFolderActionBindingHub, EFolderAction eFolderAction);
	}
}
