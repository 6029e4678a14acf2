using FieldForce.Templates;
using FieldForce.ControlBindings.Base;
using StreamUI.Views;
using FieldForce.XamlControls;
using FieldForce.Controls;
using FieldForce.Core;
using FieldForce.Support;
using Newtonsoft.Json.Linq;

namespace FieldForce.ControlBindings
{
	/// <summary>
	/// Registers this binding under the Display name, pairing the control with DisplayTemplate.
	/// </summary>
	[Expose(typeof(ControlBinding), nameof(Display))]
	public class DisplayBinding : SimpleBinding<Display, DisplayTemplate>
	{
	}

	public class DisplayTemplate : Template<Display>
	{
	}
}
