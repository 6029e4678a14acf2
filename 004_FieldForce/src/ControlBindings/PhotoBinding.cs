/*
 * Binds the Photo control to an empty PhotoTemplate through SimpleBinding, exposed under its type
 * name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(Photo))]
	public class PhotoBinding : SimpleBinding<Photo, PhotoTemplate>
	{
	}

	public class PhotoTemplate : Template<Photo>
	{
	}

}
