/*
 * Binds the VehicleTyres control to an empty VehicleTyresTemplate through SimpleBinding, exposed
 * under the VehicleTyres name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(VehicleTyres))]
	public class VehicleTyresBinding : SimpleBinding<VehicleTyres, VehicleTyresTemplate>
	{
	}

	public class VehicleTyresTemplate : Template<VehicleTyres>
	{
	}

}
