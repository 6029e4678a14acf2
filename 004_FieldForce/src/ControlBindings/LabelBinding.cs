/*
 * Binds the Label control to an empty LabelTemplate through SimpleBinding, exposed under its type
 * name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(Label))]
	public class LabelBinding : SimpleBinding<Label, LabelTemplate>
	{
	}

	public class LabelTemplate : Template<Label>
	{
	}

}
