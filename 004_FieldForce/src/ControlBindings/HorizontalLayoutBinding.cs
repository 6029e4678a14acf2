/*
 * Binds the HorizontalLayout control to an empty HorizontalLayoutTemplate through SimpleBinding,
 * exposed as a ControlBinding under its name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(HorizontalLayout))]
	public class HorizontalLayoutBinding : SimpleBinding<HorizontalLayout, HorizontalLayoutTemplate>
	{
	}

	public class HorizontalLayoutTemplate : Template<HorizontalLayout>
	{
	}

}
