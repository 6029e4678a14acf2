/*
 * Binds the FormAction eFolder action to FormActionTemplate; the generic base yields one template
 * named after the action's runtime type.
 */
using FieldForce.Core;
using FieldForce.EFolderActions;
using FieldForce.Templates;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(EFolderActionBinding), nameof(FormAction))]
	public class FormActionBinding : SimpleEFolderActionBinding<FormAction, FormActionTemplate>
	{
	}

	public class FormActionTemplate : Template<FormAction>
	{
	}
}
