using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    /// <summary>
    /// Between an Imdb text and a TimeSpan?, written in the invariant constant form ("c", e.g.
    /// 14:30:00); empty or unreadable text is no time, and no time is no text.
    /// </summary>
    public class TimeSpanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => TimeSpan.TryParse(value as string, CultureInfo.InvariantCulture, out var result) ? result : (TimeSpan?)null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => (value as TimeSpan?)?.ToString("c", CultureInfo.InvariantCulture);
    }
}
