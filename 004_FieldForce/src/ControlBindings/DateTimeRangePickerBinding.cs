/*
 * Binds the DateTimeRangePicker control to an empty DateTimeRangePickerTemplate through
 * SimpleBinding, exposed as a ControlBinding under its type name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(DateTimeRangePicker))]
	public class DateTimeRangePickerBinding : SimpleBinding<DateTimeRangePicker, DateTimeRangePickerTemplate>
	{
	}

	public class DateTimeRangePickerTemplate : Template<DateTimeRangePicker>
	{
	}

}
