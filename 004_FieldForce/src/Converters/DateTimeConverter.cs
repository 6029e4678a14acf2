using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    /// <summary>
    /// Between an Imdb text and a DateTime?, in the invariant round-trip form ("O", e.g.
    /// 2025-03-01T14:30:00.0000000); empty or unreadable text is no date, and no date is no text.
    /// </summary>
    public class DateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => DateTime.TryParse(value as string, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var result) ? result : (DateTime?)null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => (value as DateTime?)?.ToString("O", CultureInfo.InvariantCulture);
    }
}
