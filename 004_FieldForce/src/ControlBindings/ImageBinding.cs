/*
 * Binds the Image control to an empty ImageTemplate through SimpleBinding, exposed under its type
 * name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(Image))]
	public class ImageBinding : SimpleBinding<Image, ImageTemplate>
	{
	}

	public class ImageTemplate : Template<Image>
	{
	}

}
