/*
 * Binds the FormActionButton control to an empty FormActionButtonTemplate through SimpleBinding,
 * exposed as a ControlBinding under its name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(FormActionButton))]
	public class FormActionButtonBinding : SimpleBinding<FormActionButton, FormActionButtonTemplate>
	{
	}

	public class FormActionButtonTemplate : Template<FormActionButton>
	{
	}

}
