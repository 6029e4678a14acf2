/*
 * Pairs the BankChecker control with an empty template through SimpleBinding; every member comes
 * from the generic bases.
 */
using FieldForce.Controls;
using FieldForce.Core;
using BrivaNix.Blockly;
using Xamarin.Forms;
using FieldForce.Templates;
using Newtonsoft.Json;

namespace FieldForce.ControlBindings
{
	/// <summary>
	/// nameof gives the string "BankChecker", so renaming the control class changes the name passed
	/// to Expose.
	/// </summary>
	[Expose(typeof(ControlBinding), nameof(BankChecker))]
	public class BankCheckerBinding : SimpleBinding<BankChecker, BankCheckerTemplate>
	{

	}

	public class BankCheckerTemplate : Template<BankChecker>
	{

	}
}
