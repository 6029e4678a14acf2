/*
 * Binds the ScriptButton control to an empty ScriptButtonTemplate through SimpleBinding, exposed
 * under the ScriptButton name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(ScriptButton))]
	public class ScriptButtonBinding : SimpleBinding<ScriptButton, ScriptButtonTemplate>
	{
	}

	public class ScriptButtonTemplate : Template<ScriptButton>
	{
	}

}
