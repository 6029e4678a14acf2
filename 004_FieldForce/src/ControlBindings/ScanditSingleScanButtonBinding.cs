/*
 * Binds the ScanditSingleScanButton control to an empty ScanditSingleScanButtonTemplate through
 * SimpleBinding, exposed as a ControlBinding under its type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(ScanditSingleScanButton))]
	public class ScanditSingleScanButtonBinding : SimpleBinding<ScanditSingleScanButton, ScanditSingleScanButtonTemplate>
	{
	}

	public class ScanditSingleScanButtonTemplate : Template<ScanditSingleScanButton>
	{
	}

}
