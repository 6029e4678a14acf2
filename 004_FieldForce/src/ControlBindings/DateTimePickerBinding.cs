/*
 * Binds the DateTimePicker control to an empty DateTimePickerTemplate through SimpleBinding,
 * exposed as a ControlBinding under its name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(DateTimePicker))]
	public class DateTimePickerBinding : SimpleBinding<DateTimePicker, DateTimePickerTemplate>
	{
	}

	public class DateTimePickerTemplate : Template<DateTimePicker>
	{
	}

}
