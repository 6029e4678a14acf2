using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	/// <summary>
	/// Registers this binding under the LanleniaObservation name, pairing it with
	/// LanleniaObservationTemplate.
	/// </summary>
	[Expose(typeof(ControlBinding), nameof(LanleniaObservation))]
	public class LanleniaObservationBinding : SimpleBinding<LanleniaObservation, LanleniaObservationTemplate>
	{
	}

	public class LanleniaObservationTemplate : Template<LanleniaObservation>
	{
	}

}
