/*
 * Binds the ImageBuilderPreview control to an empty ImageBuilderPreviewTemplate through
 * SimpleBinding, exposed as a ControlBinding under its type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(ImageBuilderPreview))]
	public class ImageBuilderPreviewBinding : SimpleBinding<ImageBuilderPreview, ImageBuilderPreviewTemplate>
	{
	}

	public class ImageBuilderPreviewTemplate : Template<ImageBuilderPreview>
	{
	}

}
