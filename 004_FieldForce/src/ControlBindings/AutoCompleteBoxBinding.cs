using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	/// <summary>
	/// Registers this binding under the AutoCompleteBox name, pairing the control with AutoCompleteBoxTemplate.
	/// </summary>
	[Expose(typeof(ControlBinding), nameof(AutoCompleteBox))]
	public class AutoCompleteBoxBinding : SimpleBinding<AutoCompleteBox, AutoCompleteBoxTemplate>
	{
	}

	public class AutoCompleteBoxTemplate : Template<AutoCompleteBox>
	{
	}
}
