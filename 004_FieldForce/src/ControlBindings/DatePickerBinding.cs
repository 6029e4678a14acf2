/*
 * Binds the DatePicker control to an empty DatePickerTemplate through SimpleBinding, exposed under
 * the DatePicker name.
 */
using FieldForce.Templates;
using FieldForce.Core;
using FieldForce.Controls;

namespace FieldForce.ControlBindings
{
	[Expose(typeof(ControlBinding), nameof(DatePicker))]
	public class DatePickerBinding : SimpleBinding<DatePicker, DatePickerTemplate>
	{
	}

	public class DatePickerTemplate : Template<DatePicker>
	{
	}

}
