using System;
using System.Globalization;
using Xamarin.Forms;

namespace FieldForce.Converters
{
    /// <summary>
    /// Between an Imdb text and a double, in invariant culture; other text gives 0.
    /// </summary>
    public class DoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => double.TryParse(value as string, NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? result : 0d;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
