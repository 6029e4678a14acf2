/*
 * Binds the LicenceScanButton control to an empty LicenceScanButtonTemplate through SimpleBinding,
 * exposed as a ControlBinding under its type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(LicenceScanButton))]
	public class LicenceScanButtonBinding : SimpleBinding<LicenceScanButton, LicenceScanButtonTemplate>
	{
	}

	public class LicenceScanButtonTemplate : Template<LicenceScanButton>
	{
	}

}
