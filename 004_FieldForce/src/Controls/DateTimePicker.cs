using FieldForce.Core;

namespace FieldForce.Controls
{
    /// <summary>
    /// A date and time of day bound to DataSource; unset until one is picked.
    /// </summary>
    [Expose(typeof(Control))]
    public class DateTimePicker : DatePicker
    {
        public DateTimePicker(Manager manager) : base(manager)
        {
        }
    }
}
