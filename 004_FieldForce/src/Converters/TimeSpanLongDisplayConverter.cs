using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    using Binding = Xamarin.Forms.Binding;
    /// <summary>
    /// Writes a duration out in words, e.g. "1 day 2 hours 5 minutes", leaving out zero parts
    /// (but never all of them). No duration gives no text.
    /// </summary>
    public class TimeSpanLongDisplayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is TimeSpan duration))
                return null;
            var parts = new List<string>();
            if (duration.Days != 0)
                parts.Add(Unit(duration.Days, "day"));
            if (duration.Hours != 0)
                parts.Add(Unit(duration.Hours, "hour"));
            if (duration.Minutes != 0 || parts.Count == 0)
                parts.Add(Unit(duration.Minutes, "minute"));
            return string.Join(" ", parts);
        }

        private static string Unit(int count, string unit) => $"{count} {unit}{(Math.Abs(count) == 1 ? "" : "s")}";

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }
}
