/*
 * Binds the Spacer control to an empty SpacerTemplate through SimpleBinding, exposed under its
 * type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(Spacer))]
	public class SpacerBinding : SimpleBinding<Spacer, SpacerTemplate>
	{
	}

	public class SpacerTemplate : Template<Spacer>
	{
	}

}
