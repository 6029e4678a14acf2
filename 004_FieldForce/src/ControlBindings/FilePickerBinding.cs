/*
 * Binds the FilePicker control to an empty FilePickerTemplate through SimpleBinding, exposed under
 * the FilePicker name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(FilePicker))]
	public class FilePickerBinding : SimpleBinding<FilePicker, FilePickerTemplate>
	{
	}

	public class FilePickerTemplate : Template<FilePicker>
	{
	}

}
