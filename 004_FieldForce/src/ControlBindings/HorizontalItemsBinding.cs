/*
 * Binds the HorizontalItems control to an empty HorizontalItemsTemplate through SimpleBinding,
 * exposed as a ControlBinding under its name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(HorizontalItems))]
	public class HorizontalItemsBinding : SimpleBinding<HorizontalItems, HorizontalItemsTemplate>
	{
	}

	public class HorizontalItemsTemplate : Template<HorizontalItems>
	{
	}

}
