/*
 * Binds the FileOpener control to an empty FileOpenerTemplate through SimpleBinding, exposed under
 * the FileOpener name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(FileOpener))]
	public class FileOpenerBinding : SimpleBinding<FileOpener, FileOpenerTemplate>
	{
	}

	public class FileOpenerTemplate : Template<FileOpener>
	{
	}

}
