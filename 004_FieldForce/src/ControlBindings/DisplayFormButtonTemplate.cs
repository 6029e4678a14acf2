/*
 * Declares the empty template type whose item is a DisplayFormButton.
 */
using FieldForce.Controls;
using FieldForce.Templates;

namespace FieldForce.ControlBindings
{
	public class DisplayFormButtonTemplate : Template<DisplayFormButton>
	{
	}
}
