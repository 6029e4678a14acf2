/*
 * Empty template wrapping a Summary, used by SummaryBinding off Android, iOS and UWP.
 */
using FieldForce.Controls;
using FieldForce.Templates;

namespace FieldForce.ControlBindings
{
	public class SummaryTemplate : Template<Summary>
	{
	}
}
