/*
 * Binds the TimePicker control to an empty TimePickerTemplate through SimpleBinding, exposed under
 * the TimePicker name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(TimePicker))]
	public class TimePickerBinding : SimpleBinding<TimePicker, TimePickerTemplate>
	{
	}

	public class TimePickerTemplate : Template<TimePicker>
	{
	}

}
