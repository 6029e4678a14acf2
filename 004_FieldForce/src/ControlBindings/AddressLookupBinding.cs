using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	/// <summary>
	/// Registers this binding under the AddressLookup name, pairing the control with AddressLookupTemplate.
	/// </summary>
	[Expose(typeof(ControlBinding), nameof(AddressLookup))]
	public class AddressLookupBinding : SimpleBinding<AddressLookup, AddressLookupTemplate>
	{
	}

	public class AddressLookupTemplate : Template<AddressLookup>
	{
	}
}
