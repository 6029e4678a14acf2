/*
 * Binds the ScanditMatrixScanButton control to an empty ScanditMatrixScanButtonTemplate through
 * SimpleBinding, exposed as a ControlBinding under its type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(ScanditMatrixScanButton))]
	public class ScanditMatrixScanButtonBinding : SimpleBinding<ScanditMatrixScanButton, ScanditMatrixScanButtonTemplate>
	{
	}

	public class ScanditMatrixScanButtonTemplate : Template<ScanditMatrixScanButton>
	{
	}

}
