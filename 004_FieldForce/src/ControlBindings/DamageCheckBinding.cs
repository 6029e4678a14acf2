/*
 * Binds the DamageCheck control to an empty DamageCheckTemplate through SimpleBinding, exposed
 * under its type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(DamageCheck))]
	public class DamageCheckBinding : SimpleBinding<DamageCheck, DamageCheckTemplate>
	{
	}

	public class DamageCheckTemplate : Template<DamageCheck>
	{
	}

}
