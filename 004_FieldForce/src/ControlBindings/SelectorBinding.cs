/*
 * Binds the Selector control to an empty SelectorTemplate through SimpleBinding, exposed under its
 * type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(Selector))]
	public class SelectorBinding : SimpleBinding<Selector, SelectorTemplate>
	{
	}

	public class SelectorTemplate : Template<Selector>
	{
	}

}
