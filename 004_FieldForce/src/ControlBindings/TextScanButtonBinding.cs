/*
 * Binds the TextScanButton control to an empty TextScanButtonTemplate through SimpleBinding,
 * exposed as a ControlBinding under its name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(TextScanButton))]
	public class TextScanButtonBinding : SimpleBinding<TextScanButton, TextScanButtonTemplate>
	{
	}

	public class TextScanButtonTemplate : Template<TextScanButton>
	{
	}

}
