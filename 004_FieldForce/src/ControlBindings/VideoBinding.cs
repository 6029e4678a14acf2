/*
 * Binds the Video control to an empty VideoTemplate through SimpleBinding, exposed under its type
 * name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(Video))]
	public class VideoBinding : SimpleBinding<Video, VideoTemplate>
	{
	}

	public class VideoTemplate : Template<Video>
	{
	}

}
