/*
 * Binds the LineBreak control to an empty LineBreakTemplate through SimpleBinding, exposed under
 * its type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(LineBreak))]
	public class LineBreakBinding : SimpleBinding<LineBreak, LineBreakTemplate>
	{
	}

	public class LineBreakTemplate : Template<LineBreak>
	{
	}

}
