/*
 * Binds the PdfPicker control to an empty PdfPickerTemplate through SimpleBinding, exposed under
 * its type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(PdfPicker))]
	public class PdfPickerBinding : SimpleBinding<PdfPicker, PdfPickerTemplate>
	{
	}

	public class PdfPickerTemplate : Template<PdfPicker>
	{
	}

}
