/*
 * Binds the FilesPicker control to an empty FilesPickerTemplate through SimpleBinding, exposed
 * under the FilesPicker name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(FilesPicker))]
	public class FilesPickerBinding : SimpleBinding<FilesPicker, FilesPickerTemplate>
	{
	}

	public class FilesPickerTemplate : Template<FilesPicker>
	{
	}

}
