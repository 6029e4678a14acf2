/*
 * Binds the Signature control to an empty SignatureTemplate through SimpleBinding, exposed under
 * its type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(Signature))]
	public class SignatureBinding : SimpleBinding<Signature, SignatureTemplate>
	{
	}

	public class SignatureTemplate : Template<Signature>
	{
	}

}
