/*
 * Binds the Display control to an empty DisplayTemplate through SimpleBinding, exposed as a
 * ControlBinding under the Display name.
 */
using FieldForce.Templates;
using FieldForce.XamlControls;
using FieldForce.Controls;
using FieldForce.Core;
using Newtonsoft.Json.Linq;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(Display))]
	public class DisplayBinding : SimpleBinding<Display, DisplayTemplate>
	{
	}

	public class DisplayTemplate : Template<Display>
	{
	}
}
