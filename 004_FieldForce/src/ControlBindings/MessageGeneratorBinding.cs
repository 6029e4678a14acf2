/*
 * Binds the MessageGenerator control to an empty MessageGeneratorTemplate through SimpleBinding,
 * exposed as a ControlBinding under its name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(MessageGenerator))]
	public class MessageGeneratorBinding : SimpleBinding<MessageGenerator, MessageGeneratorTemplate>
	{
	}

	public class MessageGeneratorTemplate : Template<MessageGenerator>
	{
	}

}
