/*
 * Binding for six control type names that contribute nothing to the page. It still subscribes to
 * the control through the base class, but it yields no templates.
 */
using System.Collections.Generic;
using FieldForce.Core;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), "DataItem")]
	[Expose(typeof(ControlBinding), "BinaryDataItem")]
	[Expose(typeof(ControlBinding), "Lookup")]
	[Expose(typeof(ControlBinding), "Lock")]
	[Expose(typeof(ControlBinding), "BarcodeScanner")]
	[Expose(typeof(ControlBinding), "ThermaScanner")]
	public class EmptyBinding : ControlBinding<Controls.Control>
	{
		public override IEnumerable<Templates.Template> ProcessTemplates()
		{
			yield break;
		}
	}
}
