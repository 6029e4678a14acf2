using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	/// <summary>
	/// Registers this binding under the LanleniaInspectionStepChooser name, pairing it with
	/// LanleniaInspectionStepChooserTemplate (in its own file).
	/// </summary>
	[Expose(typeof(ControlBinding), nameof(LanleniaInspectionStepChooser))]
	public class LanleniaInspectionStepChooserBinding : SimpleBinding<LanleniaInspectionStepChooser, LanleniaInspectionStepChooserTemplate>
	{
	}

}
